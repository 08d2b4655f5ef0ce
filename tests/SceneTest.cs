using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh copy of the example's scene, after its first frame, and reads what
/// the stand-ins print from then on.
/// </summary>
public abstract class SceneTest {
	protected readonly StringWriter output = new StringWriter ();

	protected SceneTest () {
		EngineHost.Reset ();
		Program.LoadScene ();
		Console.SetOut (output);
	}

	protected static GameObject Find (string name) => Program.objects [name];

	protected static T Get<T> (string name) => Find (name).GetComponent<T> ();

	protected string[] Lines () => output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
}
