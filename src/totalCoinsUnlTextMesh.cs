/*
 * Each frame copies the total coin count from the object tagged ScoreGlobalUNL into this object's
 * TextMesh.
 */
using UnityEngine;

[System.Serializable]
public class totalCoinsUnlTextMesh : MonoBehaviour
{
    private scoreGlobalUNL globalScoreUNL;
    private bool isGlobalMode = false;
    private TextMesh coinsTotal;

    public virtual void OnEnable()
    {
        var scoreGlobalUNLobj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        if (scoreGlobalUNLobj != null)
        {
            isGlobalMode = true;
            globalScoreUNL = scoreGlobalUNLobj.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
        }

        coinsTotal = GetComponent(typeof(TextMesh)) as TextMesh;
    }

    public virtual void Update()
    {
        // The lookup runs only in OnEnable, so a score object that appears later is seen only
        // after re-enabling; until then the text stays unchanged.
        if (isGlobalMode)
        {
            coinsTotal.text = globalScoreUNL.totalCoins.ToString();
        }
    }

}
