using System.Linq;
using Xunit;

/// <summary>The rhythm game's rounds: 24 taps and endless.</summary>
public class PeliTests
{
	[Fact]
	public void TwentyFourTapsOnTheBeatReachTheScoreScene()
	{
		var tapit = Apu.Iskut(94, 9, 24).Select(t => t + 0.5).ToArray();
		string tuloste = Apu.Pelaa("h", Apu.Napauta(0, tapit) + "wait 0.1\n");
		Assert.Contains("vielaTaps: (24 taps left)", tuloste);
		Assert.Contains("vielaTaps: (1 taps left)", tuloste);
		Assert.Contains("scene score", tuloste);
		Assert.Equal(6.106f, globalVariables.metronomiAika0, 2);
		Assert.Equal(6.606f, globalVariables.pelaajanAika0, 2);
		Assert.Equal(globalVariables.metronomiAika0 + 23 * 60f / 94, globalVariables.metronomiAika23, 2);
	}
}
