using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host on a level, with what the test stores first.</summary>
static class Play
{
	public static Host Level(int level, Action stored = null, bool realTime = false)
	{
		var host = new Host(TextWriter.Null, realTime);
		stored?.Invoke();
		host.Load(level);
		return host;
	}

	public static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);

	public static string Texture(string tag) => Tagged(tag).renderer.material.mainTexture.name;
}
