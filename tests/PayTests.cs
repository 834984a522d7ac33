using UnityEngine;
using Xunit;

public class PayTests
{
    [Fact]
    public void ACrashedOrderIsDeliveredAtTheNextStart()
    {
        string dir = Play.Start();
        Play.Send("Demo", "pay", 2);
        Play.Send("PayManager", "orderCrash");
        Play.Start(dir);

        Assert.Equal(1, PlayerPrefs.GetInt("gooditme"));
        Assert.Equal("1", Play.Get<Demo>("Demo").goodnum.text);
    }
}
