using Xunit;

// A pure function of the game's code: no scene, server or data folder, so no GameTest.
public class CurrencyFormatterTests
{
	[Theory]
	[InlineData(100, "100")]
	[InlineData(12345, "12,345")]
	[InlineData(123456, "1,23,456")]
	[InlineData(1234567, "12,34,567")]
	public void NumbersAreGroupedTheIndianWay(double number, string shown)
	{
		Assert.Equal(shown, CurrencyFormatter.NumberFormatter(number));
	}
}
