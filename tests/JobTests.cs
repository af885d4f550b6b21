/*
 * Checks the scenes that Scenes builds: the workshop opening on its first blade, switching that
 * wraps and hides old parts, buying at the exact price with a timed notice, and the camera's path
 * toward the player. Each test builds its scene anew, while PlayerPrefs carry over from earlier
 * tests.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests stay in one class and run one at a time.
public class JobTests
{
    [Fact]
    public void WorkshopOpensOnTheFirstBladeAndSpinsIt()
    {
        // Set before Workshop, whose Start runs inside it.
        PlayerPrefs.SetInt("ArenaVictory", 7);
        PlayerPrefs.SetInt("TourVictory", 3);
        var shop = Scenes.Workshop();

        Assert.Equal("Ironclad", shop.mTitle.text);
        Assert.Equal("Ironclad body > Ironclad spinner > Ironclad ring > Fire", Scenes.Parts(shop));
        Assert.Equal("SpiritStand", shop.spirit.parent.name);
        // Attack 1 + 2 + 3 + 1 fills 0.7.
        Assert.Equal(0.7f, shop.statList.GetChild(0).GetComponent<Image>().fillAmount);
        Assert.Equal("3", shop.InfoBar.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("7", shop.InfoBar.GetChild(1).GetComponent<Text>().text);

        Time.deltaTime = 0.1f;
        var top = shop.SelectedBlade.GetChild(0);
        top.gameObject.SendMessage("Update");
        // 90 degrees a second for 0.1 s, to three decimals.
        Assert.Equal(9f, top.localEulerAngles.y, 3);
    }

    [Fact]
    public void SwitchingWrapsBothWaysAndHidesTheOldParts()
    {
        var shop = Scenes.Workshop();
        // Kept to check the first blade's body and spirit after switching away.
        var (body, spirit) = (shop.body, shop.spirit);

        shop.SwitchBlade(-1);
        Assert.Equal("Nightfall body > Nightfall spinner > Nightfall ring > Shadow", Scenes.Parts(shop));
        Assert.Equal("Bear", shop.spirit.name);
        Assert.False(body.gameObject.activeSelf);
        Assert.Null(body.parent);
        Assert.False(spirit.gameObject.activeSelf);

        shop.SwitchBlade(+1);
        Assert.Equal("Ironclad", shop.mTitle.text);
        Assert.True(body.gameObject.activeSelf);
    }

    [Fact]
    public void BuyingTakesExactlyThePriceAndShortMoneyShowsTheNoticeForTwoSeconds()
    {
        // One short of the price; with the 1 added later, spending it all leaves 0.
        PlayerPrefs.SetInt("Money", 2999);
        var shop = Scenes.Workshop();
        var buy = shop.transform.GetChild(4).gameObject;
        var notice = buy.transform.GetChild(2).gameObject;

        shop.Buy(buy);
        Assert.True(notice.activeSelf);
        Assert.Equal(0, shop.mBlades[0].purchased);
        // Past the notice's two seconds, in real time.
        Thread.Sleep(2500);
        Assert.False(notice.activeSelf);

        GameManager.instance.ChangeMoney(1);
        shop.Buy(buy);
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("Blade0"));
        Assert.False(buy.activeSelf);
    }

    [Fact]
    public void CameraFollowsThePlayerFarOutAndCloseUp()
    {
        var (camera, player) = Scenes.Fight();
        // Init is expected to leave the camera 15 from the top at (20, 0, 0).
        Assert.Equal(15, Vector3.Distance(camera.transform.position, player.transform.position), 3);

        Scenes.Frames(camera, 300);
        Assert.True(Vector3.Distance(camera.transform.position, new Vector3(20, 15, -12.5f)) < 0.01f);

        player.closeup = true;
        Scenes.Frames(camera, 100);
        // Close up halves the far offset's height and depth.
        Assert.True(Vector3.Distance(camera.transform.position, new Vector3(20, 7.5f, -6.25f)) < 0.01f);
    }
}
