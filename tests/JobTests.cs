using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game's scripts on the engine stand-in, from a scene built the way example/Program.cs builds one.
public class JobTests
{
	StringWriter console = new StringWriter();

	public JobTests ()
	{
		Engine.Reset();
		Console.SetOut(console);
	}

	[Fact]
	public void ZoomLabelReadsThreeTimesAtFullSliderWithNoGun ()
	{
		GameObject uI = new GameObject("UI Root");
		zoom_lebel zoom = uI.AddComponent<zoom_lebel>();
		zoom.slider_script = uI.AddComponent<UISlider>();
		zoom.slider_script.value = 1;
		zoom.label_of_zoom = uI.AddComponent<UILabel>();
		Engine.Step();
		Assert.Equal("3[FF0000]x[-]", zoom.label_of_zoom.text);
	}
}
