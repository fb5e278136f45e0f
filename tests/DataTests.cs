using System.Globalization;
using System.Linq;
using Xunit;

public class DataTests : SceneTest
{
	/// <summary>
	/// Packs a waypoint as wayIndex:indexEnemy:ID so a whole round compares in one assert.
	/// </summary>
	static string Describe(Waypoint way)
	{
		return way.wayIndex + ":" + way.indexEnemy + ":" + way.ID;
	}

	[Fact]
	public void RoundsOfLevelComeFromTheDatabaseWithSpecialUnitsFirstAndEmptySlotsSkipped()
	{
		var rounds = DataConnector.Instance.GetRoundsOfGameLevel("1");

		Assert.Equal(2, rounds.Count);
		Assert.Equal(new[] { "0:1:2000", "2:1:2001", "2:3:2000", "4:2:2000" }, rounds[0].Select(Describe));
		// The -1 entry for unit 2009 comes ahead of the rest of its round.
		Assert.Equal(new[] { "-1:1:2009", "1:1:2000", "1:2:2000", "3:1:2001" }, rounds[1].Select(Describe));
		// An unknown level gives an empty list, not null.
		Assert.Empty(DataConnector.Instance.GetRoundsOfGameLevel("99"));
	}

	[Fact]
	public void SkillListOfUnitAndAttackSpeed()
	{
		Unit archer = DataConnector.Instance.dbService.GetUnitById("2001");

		Assert.Equal(new[] { "1001" }, DataConnector.Instance.GetSkillOfUnit(archer.skill));
		Assert.Equal("24.3", DataConnector.Instance.dbService.GetSkillById("1001").areaX);
		Assert.Empty(DataConnector.Instance.GetSkillOfUnit(DataConnector.Instance.dbService.GetUnitById("2000").skill));
		// Only the text before each comma is kept; an entry with no comma is kept whole.
		Assert.Equal(new[] { "S1", "S2", "S3" }, DataConnector.Instance.GetSkillOfUnit("S1,2;S2,1;S3"));
		Assert.Equal(2000f, archer.GetAs());
		// A comma-decimal culture must not change the parse; it is set back to invariant for later
		// tests.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Assert.Equal(1.5f, new Unit { _as = "1.5" }.GetAs());
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Null(DataConnector.Instance.dbService.GetUnitById("nobody"));
	}
}
