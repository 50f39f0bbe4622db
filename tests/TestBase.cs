using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as Unity's is: the tests run one at a time, each on a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestBase
{
	protected TestBase() => Engine.Reset();

	protected static T Make<T>(string name = "go") where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>The Inspector's part: each unset public object field gets a new object of its own, and each string, its field's name.</summary>
	protected static T Wire<T>(T script) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.GetValue(script) != null) continue;
			if (f.FieldType == typeof(string)) f.SetValue(script, f.Name);
			else if (f.FieldType == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
			else if (f.FieldType == typeof(Transform)) f.SetValue(script, new GameObject(f.Name).transform);
			else if (f.FieldType.IsSubclassOf(typeof(Component))) f.SetValue(script, Add(new GameObject(f.Name), f.FieldType));
		}
		return script;
	}

	static object Add(GameObject go, Type type)
	{
		if (type == typeof(Image)) go.AddComponent<RectTransform>();
		return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
	}

	/// <summary>A stick: a UI pad of 300 x 300 whose lower-right corner is at the origin, with an Image and a knob child.</summary>
	protected static T Pad<T>() where T : Component, new()
	{
		var pad = new GameObject("pad");
		pad.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 300);
		pad.AddComponent<Image>();
		var knob = new GameObject("knob");
		knob.AddComponent<RectTransform>().SetParent(pad.transform);
		knob.AddComponent<Image>();
		return pad.AddComponent<T>();
	}

	/// <summary>A finger dragged to (x, z) of a stick's pad.</summary>
	protected static PointerEventData Drag(Component stick, float x, float z)
	{
		var finger = new PointerEventData(EventSystem.current) { position = new Vector2((x - 1) * 150, (z + 1) * 150) };
		((IDragHandler)stick).OnDrag(finger);
		return finger;
	}

	protected static Vector2 Knob(Component stick) => stick.transform.GetChild(0).GetComponent<Image>().rectTransform.anchoredPosition;

	/// <summary>Whether the object is active in the scene: GameObject.Find sees only those.</summary>
	protected static bool Shown(GameObject go) => GameObject.Find(go.name) == go;

	protected static bool[] Shown(params GameObject[] objects) => objects.Select(Shown).ToArray();

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f) =>
		Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");
}
