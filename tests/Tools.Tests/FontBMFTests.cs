using Xunit;

namespace Tools.Tests
{
	public class FontBMFTests
	{
		[Fact]
		public void Placeholder()
		{
			Assert.True(true);
		}
	}
}
