/*
 * Checks the store against the catalogue file written by the base class. OpenStore builds the
 * scene, plays long enough for the inventory query and enables the store camera. Paid calls the
 * purchase-success callback directly, so payment is confirmed without a tap. The assertions check
 * prices, button states, the running-transaction flag, the list's shown state, and the coins,
 * items and pack counters granted per product.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	StoreManager Store => Get<StoreManager>("Shop");
	Window List => Get<Window>("Shop");

	void OpenStore()
	{
		Scene.Build();
		Engine.Play(0.2f);
		Get<Camera>("storeCam").enabled = true;
	}

	/// <summary>
	/// Builds the product id from the same prefix and number used by the catalogue.
	/// </summary>
	static void Paid(int product) => GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "com.melvifen.rider0" + product });

	[Fact]
	public void StoreOpensWithThePricesOfTheOfferedProducts()
	{
		Scene.Build();
		Engine.Frame();
		// The loading sign shows on the first frame and is gone once prices arrive within 0.2
		// seconds.
		Assert.True(Object("StoreLoading").active);
		Engine.Play(0.2f);
		Assert.Equal("3.99", Get<TextMesh>("Tier3").text);
		Assert.Equal("8.99", Get<TextMesh>("Tier8").text);
		Assert.True(Object("buyB5").active && Get<Renderer>("buyB5").enabled);
		Assert.False(Object("StoreLoading").active);
	}

	[Fact]
	public void AProductMissingFromTheCatalogueKeepsItsButtonHidden()
	{
		// Only products 1 and 8 are listed, so product 5 gets an empty price and a hidden button.
		File.WriteAllLines(catalogueFile, new[] { "com.melvifen.rider01 0.99", "com.melvifen.rider08 1.99" });
		Scene.Build();
		Engine.Play(0.2f);
		Assert.Equal("", Get<TextMesh>("Tier5").text);
		Assert.False(Object("buyB5").active);
		Assert.True(Object("buyB8").active);
	}

	[Fact]
	public void WithNoCatalogueTheQueryFailsAndHidesTheLoadingSign()
	{
		// Without a catalogue file the query fails and prints its failure event.
		File.Delete(catalogueFile);
		Scene.Build();
		Engine.Play(0.2f);
		Assert.Contains("queryInventoryFailedEvent", output.ToString());
		Assert.False(Object("StoreLoading").active);
		Assert.False(Object("buyB1").active);
	}

	[Fact]
	public void BuyingCoinsGrantsThemWhenPaidAndConsumesTheProduct()
	{
		Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
		OpenStore();
		// The Spanish LANG also translates the item labels.
		Assert.Equal("60000 MONEDAS", Get<TextMesh>("Shop03").text);
		Tap("Shop03");
		Assert.True(Get<AudioSource>("ClickSound").isPlaying);
		// A tap marks a transaction as running and hides the list until the purchase ends.
		Assert.Equal(1, Store.transactionIsRunning);
		Assert.Equal(0, List.shouldActive);
		Paid(3);
		Engine.Play(0.2f);
		Assert.Contains("not paid: com.melvifen.rider03", output.ToString());
		Assert.Equal(60000, Score.totalCoins);
		Assert.Contains("totalCoins 60000", Saved);
		// Product 3 gets one more "not owned" line than product 1 after its purchase.
		Assert.Equal(Count("not owned: com.melvifen.rider01") + 1, Count("not owned: com.melvifen.rider03"));
		Assert.Equal(1, List.shouldActive);
	}

	[Fact]
	public void AnUnpaidPurchaseGrantsNothingAndFreesTheStoreWhileTapsInBetweenAreIgnored()
	{
		OpenStore();
		Tap("Shop04");
		Assert.Equal(0, List.shouldActive);
		// Taps made while a transaction runs start nothing; only product 4 is reported.
		Tap("Shop03");
		Engine.Play(0.2f);
		Assert.Contains("not paid: com.melvifen.rider04", output.ToString());
		Assert.DoesNotContain("not paid: com.melvifen.rider03", output.ToString());
		Assert.Equal(0, Score.totalCoins);
		Assert.Equal(0, Store.transactionIsRunning);
		Assert.Equal(1, List.shouldActive);
		Assert.False(Object("StoreLoading").active);
	}

	[Fact]
	public void TheStarterPackIsBoughtOnceThenShownAsOwned()
	{
		OpenStore();
		Assert.StartsWith("STARTER PACK", Get<TextMesh>("Shop08").text);
		Assert.True(Object("buyB8").active);
		Assert.False(Object("Have08").active);
		Tap("Shop08");
		Assert.Equal(1, Store.transactionIsRunning);
		Paid(8);
		// Paid twice, but the starter pack grants its 2000 coins once. It then shows as owned, its
		// price clears and a new tap starts no transaction.
		Paid(8);
		Engine.Play(0.2f);
		Assert.Contains("not paid: com.melvifen.rider08", output.ToString());
		Assert.Equal(2000, Score.totalCoins);
		Assert.False(Object("buyB8").active);
		Assert.True(Object("Have08").active);
		Assert.Equal("", Get<TextMesh>("Tier8").text);
		Tap("Shop08");
		Assert.Equal(0, Store.transactionIsRunning);
		Assert.Equal(1, Count("Free Coins"));
	}

	[Fact]
	public void EachProductGrantsItsRewardAndEachPackOnlyOnce()
	{
		OpenStore();
		for (int round = 0; round < 2; round++)
			for (int product = 1; product <= 8; product++)
				Paid(product);
		var score = Score;
		// Each coin product pays on both rounds: (5000 + 20000 + 60000 + 100000) × 2 = 370000,
		// plus 2000 from one starter pack.
		Assert.Equal(2 * (5000 + 20000 + 60000 + 100000) + 2000, score.totalCoins);
		// Pack counters reach 2, while one-time items stay at 1.
		Assert.Equal((2, 1, 1), (score.doubleCoin, score.bike05, score.isInApp));
		Assert.Equal((2, 1, 1, 1), (score.packPremium, score.character02, score.character03, score.bike02));
		// Two power packs leave 12 of each boost.
		Assert.Equal((2, 12, 12, 12), (score.packPower, score.numBoost01PU, score.numBoost02PU, score.numextraLifePU));
		Assert.Equal((2, 1, 1, 1), (score.packStarter, score.character04, score.custom02, score.bike06));
		Assert.Contains("packStarter 2", Saved);
	}

	[Fact]
	public void RestoringPurchasesEndsAfterAFrame()
	{
		Scene.Build();
		// The restore yields null once and then ends.
		var restore = Store.restorePurchases();
		Assert.True(restore.MoveNext());
		Assert.Null(restore.Current);
		Assert.False(restore.MoveNext());
	}
}
