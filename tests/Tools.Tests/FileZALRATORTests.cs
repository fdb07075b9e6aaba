/*
 * Loads ZALRATOR XML from a string, saves it under a culture that writes commas for decimals, and
 * reloads it. The test then checks that numbers, flags, animations, custom variables and character
 * data all survive.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using File.ZALRATOR;
using Xunit;

namespace Tools.Tests
{
	public class FileZALRATORTests
	{
		/// <summary>
		/// Player uses every nested section: animations with states, custom variables, and
		/// character sounds and costumes. Coin has a printf-style filename and sprite scale and
		/// offset attributes.
		/// </summary>
		internal const string Sample = @"<?xml version=""1.0"" encoding=""utf-8""?>
<zalrator>
  <objinfo name=""Player"" mapnum=""1"" filename=""player.md2"" radius=""16.5"" height=""56"" speed=""1"" starthealth=""100"" alpha=""1"" shadow=""True"" flags=""34"">
    <animations>
      <animation name=""idle"" numStates=""2""><states>
        <state name=""s0"" frame=""0"" tics=""8"" lerptonext=""True"" nextanimation=""0"" nextstate=""1"" />
        <state name=""s1"" frame=""1"" tics=""8"" lerptonext=""True"" nextanimation=""0"" nextstate=""0"" />
      </states></animation>
    </animations>
    <customvars><customvar name=""team"" value=""red"" /></customvars>
    <character description=""Hero"" shopitemid=""5""><sounds><sound oldname=""jump.wav"" newname=""hop.wav"" /></sounds>
      <costumes><costume name=""Red"" description=""red suit""><materials><material oldname=""skin.buz"" newname=""red.buz"" /></materials></costume></costumes></character>
  </objinfo>
  <objinfo name=""Coin"" mapnum=""7"" filename=""coin%02d.buz"" radius=""8"" height=""8"" flags=""0"" sprscale=""1"" sproffset=""0"" />
</zalrator>";

		// Load, save under a comma-decimal culture, reload: every value comes back.
		[Fact]
		public void SaveAndReloadKeepEveryValue()
		{
			var file = new ZALRATORFile(new MemoryStream(Encoding.UTF8.GetBytes(Sample)));
			file.FileName = Path.GetTempFileName();
			var culture = Thread.CurrentThread.CurrentCulture;
			// Under de-DE, 16.5 formats as "16,5", so reading back 16.5 below shows that Save
			// writes numbers independently of the culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			// The finally block restores the thread culture even when Save throws, so later tests
			// are not affected.
			try { file.Save(); } finally { Thread.CurrentThread.CurrentCulture = culture; }
			ZALRATORFile again;
			using (var s = System.IO.File.OpenRead(file.FileName))
				again = new ZALRATORFile(s);
			System.IO.File.Delete(file.FileName);

			// ToStringName takes the form "mapnum:name".
			Assert.Equal(new[] { "1:Player", "7:Coin" }, again.objInfos.Select(o => o.ToStringName));
			ObjInfo player = again.objInfos[0];
			Assert.Equal(16.5f, player.Radius);
			// flags="34" reads as CLIPWORLD set and NODRAW clear.
			Assert.True(player.Flags_CLIPWORLD);
			Assert.False(player.Flags_NODRAW);
			player.Flags_NODRAW = true;
			player.Flags_CLIPWORLD = false;
			// Setting one flag property does not disturb the other.
			Assert.True(player.Flags_NODRAW);
			Assert.False(player.Flags_CLIPWORLD);
			Assert.False(player.Sprite);
			// Coin, the entry carrying sprscale and sproffset, reads as a sprite, while Player
			// does not.
			Assert.True(again.objInfos[1].Sprite);
			Assert.Equal(1, player.animations[0].states[0].NextState);
			Assert.Equal("red", player.customVars[0].Value);
			Assert.Equal("jump.wav->hop.wav", player.CharacterInfo.Sounds[0].ToString());
			Assert.Equal("red.buz", player.CharacterInfo.Costumes[0].MaterialOverrides[0].NewName);
		}
	}
}
