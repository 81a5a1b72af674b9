using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Types the commands into the example's host, as a player would, and returns what it printed.
static class Player
{
	public static string Play(params string[] commands)
	{
		var output = new StringWriter();
		Engine.Out = output;
		Host.Run(new StringReader(string.Join("\n", commands)));
		return output.ToString();
	}

	public static int Count(string output, string text) { return Regex.Matches(output, Regex.Escape(text)).Count; }
}
