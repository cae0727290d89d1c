/*
 * Checks that the code maps and the two settings files loaded by the framework give the values the
 * pages compare against. Codes are looked up by group and name, athletic events by name, number or
 * category, and settings by section and key. Both tests read whatever settings and code files are
 * loaded when they run, with no setup of their own.
 */
using System.Linq;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The settings and code lists the parts read through the framework.
    /// </summary>
    public class FrameworkTests
    {
        [Fact]
        public void CodeListGivesTheCodesThePartsCompare()
        {
            // CM02000 clears these advancing codes and keeps RankedByOrder; the given SQL shows wind for events 1 and 6.
            Assert.Equal(2, GenericCodeMap.GroupOf("AdvancingType")["RankedByRecord"].Code);
            // An event code can be reached both by its name in the map and by its number, as the
            // next line does for event 6.
            Assert.Equal(1, AthleticEventMap.GetValue("TrackInWindy").Code);
            Assert.Equal("Jump", AthleticEventMap.GetValue(6).Category.Id);
            // The category lookup returns the same entry objects as the name lookup, so Contains
            // matches them.
            Assert.Contains(AthleticEventMap.GetValue("JumpOfHeight"), AthleticEventMap.GetValuesOfCategory("Jump"));
            // IsDefined is checked with the code the group itself gives for "Presence", so only
            // the round trip is tested, not a fixed number.
            Assert.True(GenericCodeMap.GroupOf("Attendance").IsDefined(GenericCodeMap.GroupOf("Attendance")["Presence"].Code));
            // An unknown name in a code group throws rather than returning null. This is unlike
            // GetValue on the settings, which returns null for a missing key.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => GenericCodeMap.GroupOf("Sexes")["Nobody"]);
        }

        [Fact]
        public void SettingsAreReadBySectionAndKey()
        {
            // The indexer chain and GetValue must agree on the same section and key.
            Assert.Equal("DNS", PrimaryGears.MissionSettings["Absence"]["Comment"].Value);
            Assert.Equal("DNS", PrimaryGears.MissionSettings.GetValue("Absence", "Comment"));
            Assert.Null(PrimaryGears.MissionSettings.GetValue("Absence", "NoSuchKey"));
            Assert.True(PrimaryGears.MissionSettings.ContainsSection("ScoreBoard"));
            Assert.False(PrimaryGears.MissionSettings.ContainsSection("NoSuchSection"));
            // PrintSettings is a separate file from MissionSettings but is read the same way.
            Assert.Equal("Output", PrimaryGears.PrintSettings["Print"]["ExcelDir"].Value);
        }
    }
}
