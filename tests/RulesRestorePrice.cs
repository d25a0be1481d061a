// The price of going on from the record (GameManager.Update.cs Update): one charge per tier passed,
// computed by the running game when the record changes.
using Xunit;

public class RulesRestorePrice
{
	[Theory]
	[InlineData(1250, 8)]	// over 500 (+5), 250 over 100 (+2), 50 left (+1)
	[InlineData(1000, 5)]	// over 500 only, nothing left
	[InlineData(600, 6)]	// over 500, 100 left is not over 100 (+1)
	[InlineData(500, 2)]	// exactly 500 skips the first tier, nothing left after the second
	[InlineData(50, 1)]		// the remainder only
	[InlineData(0, 0)]		// no record, no price
	public void RecordGivesItsPrice(int record, int price)
	{
		Game.Fresh();
		GameManager.m_CurrentRecord = record;
		Game.Run(1);
		Assert.Equal(price, GameManager.m_RestoreScorePricePublic);
	}
}
