/*
 * Checks PayManager's orders: without Host.ApprovePayments a payment is expected to fail, an order
 * cut short by orderCrash is expected to be delivered at the next start, and remove ads is
 * expected to be kept across restarts and to hide adbtn, noadtip, NoAds and NoAdsOther.
 */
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

    [Fact]
    public void AnUnpaidPaymentFailsWithAToastAndDoesNotBlockTheNext()
    {
        Play.Start();
        bool failed = false;
        PayManager._instance.pay(1, 1f, "金币", () => { }, () => failed = true);
        Host.Frame();
        Assert.True(failed);
        Assert.Equal(1, Play.Count("购买失败"));

        // A failed order must not leave a payment pending, so the next order still reaches the
        // SDK.
        Play.Send("Demo", "pay", 2);
        Assert.Equal(1, Play.Count("org.game.example.Sdk.pay(2, 2, add)"));
        Assert.Equal(0, PlayerPrefs.GetInt("gooditme"));
    }

    [Fact]
    public void AnApprovedPaymentRunsItsCallbackAndRemoveAdsIsRemembered()
    {
        string dir = Play.Start();
        Host.ApprovePayments();
        Play.Send("Demo", "pay", 2);
        Assert.Equal(1, PlayerPrefs.GetInt("gooditme"));

        Play.Send("PayManager", "click_showpay");
        Play.Send("PayManager", "clickbtn_noad");
        // This Host.Frame comes after the one that Send runs, giving the remove-ads purchase a
        // second frame before the checks.
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("pay_noad"));
        Assert.Null(GameObject.Find("PayManager/Canvas/adbtn"));
        Assert.Null(GameObject.Find("PayManager/Canvas/noadtip"));
        Assert.Null(GameObject.Find("NoAds"));
        Assert.Null(GameObject.Find("NoAdsOther"));

        Play.Start(dir);
        Assert.Null(GameObject.Find("PayManager/Canvas/adbtn"));
        Assert.Null(GameObject.Find("NoAds"));
        Assert.Null(GameObject.Find("NoAdsOther"));
    }

    [Fact]
    public void OrdersReachTheirCallbackOrRemoveAdsAndTheTipOpensAndCloses()
    {
        Play.Start();
        Play.Send("PayManager", "click_showpay");
        Assert.NotNull(GameObject.Find("PayManager/Canvas/noadtip"));
        Play.Send("PayManager", "click_colsepaytip");
        Assert.Null(GameObject.Find("PayManager/Canvas/noadtip"));

        // Order id 2 adds one to gooditme; id 0 buys the removal of ads.
        Play.Send("PayManager", "orderSuccess", "2");
        Assert.Equal(1, PlayerPrefs.GetInt("gooditme"));
        Assert.NotNull(GameObject.Find("NoAds"));
        Play.Send("PayManager", "orderSuccess", "0");
        Assert.Equal(1, PlayerPrefs.GetInt("pay_noad"));
        Assert.Null(GameObject.Find("PayManager/Canvas/adbtn"));
        Assert.Null(GameObject.Find("NoAds"));
    }

    [Fact]
    public void InChinaTheButtonIsHiddenAndAPendingPaymentToastsInChinese()
    {
        // beforeFrame runs after Program.Build and before the first frame, so isGuoNei is already
        // set when the scene's first frame runs.
        Play.Start(beforeFrame: () => ADManager._instance.isGuoNei = true);
        Assert.Null(GameObject.Find("PayManager/Canvas/adbtn"));
        PayManager._instance.pay(2, 2, "add", () => { });
        // The second order arrives while the first is still pending, and the Chinese toast is
        // expected to print once.
        PayManager._instance.pay(2, 2, "add", () => { });
        Assert.Equal(1, Play.Count("在支付过程中"));
    }
}
