using Xunit;

public class SmokeTests
{
	[Fact]
	public void CoverStarts ()
	{
		Play.Start ();
		Assert.Equal ("Cover", UnityEngine.Application.loadedLevelName);
		Assert.Equal ("/36", Play.Text ("StarsToUnlock"));
		Play.NoException ();
	}
}
