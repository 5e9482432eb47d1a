/*
 * Opens the shop from the menu with a seeded coin balance and checks prices, the buy and continue
 * buttons, the purchase popups and the saved ball choice. From the first page, swipe 1 reaches the
 * page saved under BALLS-2 and swipe 6 the one under BALLS-7.
 */
using UnityEngine;
using Xunit;

public class shop_jobs
{
    static game shop_with(int coins)
    {
        return new game(saved: () => PlayerPrefs.SetInt("coin", coins)).Do("tap main_ui_manager.shop");
    }

    [Fact]
    public void browsing_shows_price_coins_and_buy_or_continue_by_ownership()
    {
        // With 700 coins the first page, priced 1000, still shows continue, so ownership rather
        // than the balance picks the button; the page three swipes on, priced 2500, is locked.
        game run = shop_with(700);
        Assert.Equal("1000", run.label("price_label"));
        Assert.True(run.shown("continue_button"));
        Assert.False(run.shown("buy_button"));
        run.Do("swipe 3");
        Assert.Equal("2500", run.label("price_label"));
        Assert.Equal("700", run.label("shop_coin_label"));
        Assert.True(run.shown("buy_button"));
        Assert.True(run.shown("lock_image"));
        Assert.False(run.shown("continue_button"));
    }

    [Fact]
    public void buying_with_exactly_the_price_takes_it_and_owns_that_page_only()
    {
        // 1500 coins buy the 1500 page and leave 0; only that page is marked buy, and another
        // still offers buying.
        game run = shop_with(1500).Do("swipe 1", "tap shop.buyButton");
        Assert.True(run.shown("confirm_popup"));
        run.Do("tap shop.popup_yes");
        Assert.False(run.shown("confirm_popup"));
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Equal("buy", PlayerPrefs.GetString("BALLS-2"));
        Assert.True(run.shown("continue_button"));
        run.Do("swipe 2");
        Assert.True(run.shown("buy_button"));
    }

    [Fact]
    public void one_coin_short_opens_the_not_enough_popup()
    {
        // 1499 is one short, so the not-enough popup opens instead of the confirm popup.
        game run = shop_with(1499).Do("swipe 1", "tap shop.buyButton");
        Assert.True(run.shown("not_enough_coins_popup"));
        Assert.False(run.shown("confirm_popup"));
        run.Do("tap shop.notmoneypopup_close");
        Assert.False(run.shown("not_enough_coins_popup"));
    }

    [Fact]
    public void no_and_close_only_close_the_popup()
    {
        game run = shop_with(5000).Do("swipe 6", "tap shop.buyButton", "tap shop.popup_no");
        Assert.False(run.shown("confirm_popup"));
        run.Do("tap shop.buyButton", "tap shop.popup_close");
        Assert.False(run.shown("confirm_popup"));
        Assert.Equal(5000, PlayerPrefs.GetInt("coin"));
        Assert.Equal("", PlayerPrefs.GetString("BALLS-7"));
    }

    [Fact]
    public void continue_chooses_the_ball_for_the_next_run()
    {
        // letsstart stores the page's key as USEBALL, and the next play scene spawns that ball's
        // clone.
        game run = shop_with(1500).Do("swipe 1", "tap shop.buyButton", "tap shop.popup_yes", "tap shop.letsstart");
        Assert.Equal("BALLS-2", PlayerPrefs.GetString("USEBALL"));
        Assert.False(run.shown("shop_panel"));
        run.Do("tap main_ui_manager.play");
        Assert.True(run.shown("BALLS-2(Clone)"));
    }
}
