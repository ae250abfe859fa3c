// The engine's part: builds the scene, plays its frames and feeds the player's taps and keys,
// one command a line on standard input (see the README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Searches every scene object, active or not, so on, off, set and send reach hidden ones; an
// unknown name throws and ends only this command.
static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

// The invariant culture keeps the dot as the decimal point whatever LANG says, so wait 0.5 means
// half a second under es_ES too.
static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

// As the engine's inspector does: COMPONENT.MEMBER of a scene object is set to the value.
static void Set(string name, string member, string value)
{
	var parts = member.Split('.');
	// Components are matched by simple type name across the engine's and the game's assemblies;
	// with no match, First throws.
	var type = new[] { typeof(GameObject).Assembly, typeof(DieWindow).Assembly }.SelectMany(a => a.GetTypes()).First(t => t.Name == parts[0]);
	var component = Named(name).GetComponent(type) ?? throw new ArgumentException("no " + parts[0] + " on " + name);
	var field = type.GetField(parts[1]);
	var property = type.GetProperty(parts[1]);
	var target = field?.FieldType ?? property?.PropertyType ?? throw new ArgumentException("no member " + member);
	// Only types that Convert handles, such as int, float, bool and string, can be set; a
	// reference field such as a Renderer throws.
	object converted = Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
	if (field != null) field.SetValue(component, converted);
	else property.SetValue(component, converted);
}

// What the screen would show.
static void Show()
{
	foreach (var go in Engine.Objects.Where(o => o.active))
	{
		var parts = new System.Collections.Generic.List<string>();
		if (go.GetComponent<TextMesh>() is TextMesh mesh) parts.Add("text \"" + mesh.text.Replace("\n", "\\n") + "\"");
		if (go.GetComponent<UILabel>() is UILabel label) parts.Add("label \"" + label.text + "\"");
		if (go.GetComponent<Renderer>() is Renderer renderer)
			parts.Add("renderer " + (renderer.enabled ? "on" : "off") + (renderer.sharedMaterial ? " " + renderer.sharedMaterial.name : ""));
		if (go.GetComponent<Camera>() is Camera camera) parts.Add("camera " + (camera.enabled ? "on" : "off"));
		if (go.GetComponent<Animation>() is Animation animation)
			parts.AddRange(animation.Cast<AnimationState>().Where(s => s.enabled).Select(s => "plays " + s.name));
		// Zero vectors are skipped, so an object at the origin, or one never turned, shows neither
		// part.
		if (go.transform.position.magnitude > 0) parts.Add("at " + go.transform.position);
		if (go.transform.forward.magnitude > 0) parts.Add("facing " + go.transform.forward);
		if (parts.Count > 0) Console.WriteLine(go.name + ": " + string.Join(", ", parts));
	}
}

Scene.Build();
Console.WriteLine("Buttons (tap X Y):");
foreach (var button in Scene.Buttons) Console.WriteLine("  " + button.Key + " " + button.Value.x + " " + button.Value.y);

string line;
while ((line = Console.ReadLine()) != null)
{
	// Repeated spaces give no empty words; a command short of words throws IndexOutOfRange, which
	// is caught below.
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	try
	{
		switch (w[0])
		{
			case "wait": Engine.Play(Number(w[1])); break;
			case "tap": Engine.Tap(Number(w[1]), Number(w[2])); break;
			case "key": Engine.KeyUp(Enum.Parse<KeyCode>(w[1])); break;
			case "on":
			case "off": Named(w[1]).SetActiveRecursively(w[0] == "on"); break;
			case "set": Set(w[1], w[2], string.Join(" ", w.Skip(3))); break;
			// No value calls a method of no parameters and one value a method of one; the words
			// after the method are joined back with single spaces.
			case "send": Named(w[1]).SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
			case "show": Show(); break;
			default: Console.WriteLine("not a command: " + line); break;
		}
	}
	catch (Exception e)
	{
		Console.WriteLine(line + ": " + e.Message);
	}
}
