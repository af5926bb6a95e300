// Test base: the engine is static, so tests run one at a time, each from a reset engine and an empty game store.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
	static readonly string data = Path.Combine(Path.GetTempPath(), "game-tests-data-" + Environment.ProcessId);

	static EngineTest()
	{
		// PersistentStore keeps its files under the local application data folder: a folder of the tests' own.
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
		Directory.CreateDirectory(data);
	}

	protected EngineTest()
	{
		Host.Reset();
		foreach (string store in Directory.GetDirectories(data)) Directory.Delete(store, true);
	}

	/// <summary>A scene object with the given components, as a scene would hold it.</summary>
	protected static GameObject Make(string name, params Type[] components)
	{
		return new GameObject(name, components);
	}

	protected static bool Logged(string part)
	{
		return Host.Log.Exists(l => l.Contains(part));
	}

	/// <summary>Every test fails when a script threw (the engine logs it and goes on, as Unity does).</summary>
	public virtual void Dispose()
	{
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception in"));
	}
}
