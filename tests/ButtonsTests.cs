/*
 * Uses bUnit to render the button-like components, drive them with DOM clicks and check the markup
 * and the callbacks they run. Each test renders one component through the inherited BunitContext.
 * It then changes parameters with cut.Render or fires events, and asserts on class lists,
 * attributes and call counts. The IconMenu tests show that the menu element exists in the DOM only
 * while open. The NavLinkWithCallback theory fixes how the callbackUri query parameter is encoded,
 * placed and replaced.
 */
using Bunit;
using com.evrivo.lib.BlazorComponents.Components.Buttons;
using com.evrivo.lib.BlazorComponents.Components.Container;
using Microsoft.AspNetCore.Components;
using Xunit;
using static com.evrivo.lib.BlazorComponents.Components.Buttons.RowsIconMenu;

namespace com.evrivo.lib.BlazorComponents.Tests
{
    public class ButtonsTests : BunitContext
    {
        [Fact]
        public void TextButton_click_runs_OnClick_and_disabled_swaps_class_and_runs_nothing()
        {
            var clicks = 0;
            // Class and DisabledClass are the two alternatives the disabled check below expects to
            // swap.
            var cut = Render<TextButton>(p => p
                .Add(c => c.Text, "Go")
                .Add(c => c.Class, "on")
                .Add(c => c.DisabledClass, "off")
                .Add(c => c.OnClick, () => clicks++));

            cut.Find("div.text-button").Click();
            Assert.Equal(1, clicks);

            // Re-rendering with only Disabled leaves the earlier parameters in place, so Text,
            // Class, DisabledClass and OnClick still apply.
            cut.Render(p => p.Add(c => c.Disabled, true));
            var button = cut.Find("div.text-button");
            Assert.Contains("off", button.ClassList);
            Assert.DoesNotContain("on", button.ClassList);
            // The click on a disabled button must leave the counter at 1, which shows OnClick is
            // not run.
            button.Click();
            Assert.Equal(1, clicks);
        }

        [Fact]
        public async Task IconMenu_icon_click_opens_on_default_sides_and_second_click_or_Toggle_closes()
        {
            var cut = Render<IconMenu>(p => p
                .Add(c => c.FaIcon, "fa-bars")
                .AddChildContent("<span id=\"item\">x</span>"));
            Assert.Empty(cut.FindAll(".context-menu"));

            // With neither XPos nor YPos set, the opened menu carries the right and bottom
            // classes.
            cut.Find("i.fa.fa-bars").Click();
            var menu = cut.Find(".context-menu");
            Assert.Contains("context-menu-right", menu.ClassList);
            Assert.Contains("context-menu-bottom", menu.ClassList);
            Assert.NotNull(menu.QuerySelector("#item"));

            // A second click on the icon closes the menu by removing the whole .context-menu
            // element, not by hiding it.
            cut.Find("i.fa").Click();
            Assert.Empty(cut.FindAll(".context-menu"));

            // Toggle calls StateHasChanged, which must run on the renderer's dispatcher, hence
            // InvokeAsync instead of a direct call.
            await cut.InvokeAsync(cut.Instance.Toggle);
            Assert.NotEmpty(cut.FindAll(".context-menu"));
            await cut.InvokeAsync(cut.Instance.Toggle);
            Assert.Empty(cut.FindAll(".context-menu"));
        }

        [Fact]
        public void IconMenu_places_the_menu_on_the_sides_XPos_and_YPos_name()
        {
            var cut = Render<IconMenu>(p => p
                .Add(c => c.XPos, ContextMenu.XPosition.Left)
                .Add(c => c.YPos, ContextMenu.YPosition.Top));

            cut.Find("i.fa").Click();

            // An exact ClassName match also fixes the order: base class, then horizontal side,
            // then vertical side.
            Assert.Equal("context-menu context-menu-left context-menu-top", cut.Find(".context-menu").ClassName);
        }

        [Fact]
        public void RowsIconMenu_renders_rows_in_order_with_their_icon_kind_and_runs_the_clicked_row()
        {
            var clicked = new List<string>();
            // The three rows cover each icon kind: an image path, the BlankSpace value, and no
            // Icon at all, with row C also lacking OnClick.
            var cut = Render<RowsIconMenu>(p => p.Add(c => c.Content, new List<ContextMenuContent>
            {
                new ContextMenuContent { Icon = "/img/a.png", Label = "A", OnClick = () => clicked.Add("A") },
                new ContextMenuContent { Icon = ContextMenuContent.BlankSpace, Label = "B", OnClick = () => clicked.Add("B") },
                new ContextMenuContent { Label = "C" },
            }));

            cut.Find("i.fa").Click();
            var rows = cut.FindAll(".context-menu-item");

            Assert.Equal(new[] { "A", "B", "C" }, rows.Select(r => r.QuerySelector(".context-menu-label")!.TextContent));
            // An icon path renders as an img with that src, BlankSpace as an empty div, and a
            // missing Icon as no icon element.
            Assert.Equal("/img/a.png", rows[0].QuerySelector("img.context-menu-icon")!.GetAttribute("src"));
            Assert.NotNull(rows[1].QuerySelector("div.context-menu-icon"));
            Assert.Null(rows[2].QuerySelector(".context-menu-icon"));

            rows[1].Click();
            // Row C has no OnClick, so clicking it must add nothing; only B ends up recorded.
            cut.FindAll(".context-menu-item")[2].Click();
            Assert.Equal(new[] { "B" }, clicked);
        }

        [Fact]
        public void InfoCircle_shows_its_icon_with_title_and_style_only_while_IsShown()
        {
            var cut = Render<InfoCircle>(p => p
                .Add(c => c.Title, "Aide")
                .Add(c => c.FontSize, "2rem")
                .Add(c => c.Style, "color:red")
                .Add(c => c.Class, "mine"));

            var icon = cut.Find("i.fa.fa-info-circle.mine");
            Assert.Equal("Aide", icon.GetAttribute("title"));
            // FontSize is written into the style attribute first, then Style, joined by "; ".
            Assert.Equal("font-size:2rem; color:red", icon.GetAttribute("style"));

            // Setting IsShown to false removes the icon element entirely rather than hiding it.
            cut.Render(p => p.Add(c => c.IsShown, false));
            Assert.Empty(cut.FindAll("i"));
        }

        [Theory]
        [InlineData("/page", "http://app/back?x=1", "/page?callbackUri=http%3A%2F%2Fapp%2Fback%3Fx%3D1")]
        [InlineData("/page?a=1&callbackUri=old", "http://app/", "/page?a=1&callbackUri=http%3A%2F%2Fapp%2F")]
        [InlineData("/page?callbackUri=old&tab=2", "http://app/", "/page?tab=2&callbackUri=http%3A%2F%2Fapp%2F")]
        [InlineData("/page", null, "/page?callbackUri=http%3A%2F%2Flocalhost%2F")]
        public void NavLinkWithCallback_adds_the_encoded_callbackUri_once(string href, string? callBack, string expected)
        {
            var cut = Render<NavLinkWithCallback>(p => p
                .Add(c => c.Href, href)
                .Add(c => c.CallBackUri, callBack));

            Assert.Equal(expected, cut.Find("a").GetAttribute("href"));
        }

        [Fact]
        public void NavLinkWithCallback_with_blank_Href_renders_a_link_without_href()
        {
            // A whitespace-only Href counts as blank, so the anchor is written with no href
            // attribute at all.
            var cut = Render<NavLinkWithCallback>(p => p.Add(c => c.Href, " "));

            Assert.False(cut.Find("a").HasAttribute("href"));
        }
    }
}
