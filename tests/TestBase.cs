using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: the tests run one at a time, each on a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestBase
{
	protected TestBase() => Engine.Reset();

	protected static T Make<T>(string name = "go") where T : Component, new() => new GameObject(name).AddComponent<T>();
}
