/*
 * Renders each input component with bUnit, fires input and change events, and records what reaches
 * ValueChanged and the hook callbacks in one ordered log. Hooks binds ValueChanged plus OnChange,
 * OnChangeAsync, OnInput and OnInputAsync of any AComponentBase<T> input, so the log shows both
 * the pushed value and the order of the hooks. The tests fix the parsing rules for each type:
 * blank to null, number separators, JSON option values, the first day of the month and the
 * international phone format. They also fix what ReadOnly and Disabled render.
 */
using Bunit;
using com.evrivo.lib.BlazorComponents.Components.Inputs;
using com.evrivo.lib.NetStandard.PhoneUtils.Exceptions;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace com.evrivo.lib.BlazorComponents.Tests
{
    public class InputsTests : BunitContext
    {
        /// <summary>What the inputs told their binding and their hooks, in order.</summary>
        private readonly List<string> _log = new();

        /// <summary>Binds ValueChanged and the four hooks of an AComponentBase input to the log.</summary>
        private ComponentParameterCollectionBuilder<TComponent> Hooks<TComponent, T>(ComponentParameterCollectionBuilder<TComponent> p)
            where TComponent : AComponentBase<T>
        {
            // Values are logged through string interpolation, so a null value appears as "value:"
            // with nothing after it.
            return p.Add(c => c.ValueChanged, (T v) => _log.Add($"value:{v}"))
             .Add(c => c.OnChange, () => _log.Add("change"))
             .Add(c => c.OnChangeAsync, () => { _log.Add("changeAsync"); return Task.CompletedTask; })
             .Add(c => c.OnInput, () => _log.Add("input"))
             .Add(c => c.OnInputAsync, () => { _log.Add("inputAsync"); return Task.CompletedTask; });
        }

        [Fact]
        public void TextInput_pushes_raw_text_on_input_and_change_and_links_its_datalist()
        {
            var cut = Render<TextInput>(p =>
            {
                p.Add(c => c.DataList, new List<string> { "un", "deux" });
                Hooks<TextInput, string>(p);
            });

            var input = cut.Find("input");
            var list = cut.Find("datalist");
            // The input's list attribute must equal the datalist's id; that link is what offers
            // the suggestions.
            Assert.Equal(list.Id, input.GetAttribute("list"));
            Assert.Equal(new[] { "un", "deux" }, list.Children.Select(o => o.GetAttribute("value")));

            // Text passes through untouched, spaces included: the input event pushes " ab" and
            // runs the input hooks, and the change event pushes " abc " and runs the change hooks.
            input.Input(" ab");
            input.Change(" abc ");
            Assert.Equal(new[] { "value: ab", "input", "inputAsync", "value: abc ", "change", "changeAsync" }, _log);

            cut.Render(p => p.Add(c => c.ReadOnly, true));
            // ReadOnly shows up as the disabled attribute on the input.
            Assert.True(cut.Find("input").HasAttribute("disabled"));
        }

        [Fact]
        public void AreaInput_pushes_its_text_and_shows_a_plain_block_when_ReadOnly()
        {
            var cut = Render<AreaInput>(p => p
                .Add(c => c.Value, "ligne")
                .Add(c => c.ValueChanged, (string v) => _log.Add(v)));

            cut.Find("textarea").Change("ligne 1\nligne 2");
            Assert.Equal(new[] { "ligne 1\nligne 2" }, _log);

            // When ReadOnly, the textarea gives way to a div.disabled showing the Value parameter
            // "ligne"; the callback here only logs, so the typed text never comes back as Value.
            cut.Render(p => p.Add(c => c.ReadOnly, true));
            Assert.Empty(cut.FindAll("textarea"));
            Assert.Equal("ligne", cut.Find("div.disabled").TextContent);
        }

        [Fact]
        public void IntInput_and_LongInput_give_null_when_blank_the_en_US_number_or_zero_when_unparsable()
        {
            var ints = new List<int?>();
            var longs = new List<long?>();
            var intInput = Render<IntInput>(p => p.Add(c => c.ValueChanged, (int? v) => ints.Add(v))).Find("input");
            var longInput = Render<LongInput>(p => p.Add(c => c.ValueChanged, (long? v) => longs.Add(v))).Find("input");

            // Each text goes to both inputs, so the lists grow in step: blank gives null, "1,234"
            // gives 1234 with the comma read as a thousands separator, and "abc" gives 0 rather
            // than null.
            foreach (var text in new[] { " ", "1,234", "abc" })
            {
                intInput.Change(text);
                longInput.Change(text);
            }

            Assert.Equal(new int?[] { null, 1234, 0 }, ints);
            Assert.Equal(new long?[] { null, 1234, 0 }, longs);
        }

        [Fact]
        public void DoubleInput_reads_comma_or_dot_on_change_only_and_blank_as_null()
        {
            var input = Render<DoubleInput>(p => Hooks<DoubleInput, double?>(p)).Find("input");

            // An input event on DoubleInput runs only the input hooks; no value is pushed until a
            // change event.
            input.Input("3,5");
            Assert.Equal(new[] { "input", "inputAsync" }, _log);

            // "3,5" and "3.5" both give 3.5, so here the comma is a decimal separator, unlike in
            // IntInput; empty text gives null, logged as "value:".
            input.Change("3,5");
            input.Change("3.5");
            input.Change("");
            Assert.Equal(new[] { "value:3.5", "value:3.5", "value:" }, _log.Where(l => l.StartsWith("value")));
        }

        [Fact]
        public void Boolean_inputs_follow_the_checkbox_or_flip_on_click_then_run_change_then_input_hooks()
        {
            // Ticking the checkbox pushes True.
            Render<CheckBoxInput>(p => Hooks<CheckBoxInput, bool>(p)).Find("input[type=checkbox]").Change(true);

            var button = Render<ToggleButtonInput>(p => Hooks<ToggleButtonInput, bool>(p));
            Assert.Equal("Désactivé", button.Find(".toggle-disabled").TextContent.Trim());
            // The click flips the false Value and pushes True; the re-render with Value true plays
            // the parent's binding and should show "Activé".
            button.Find("div").Click();
            button.Render(p => p.Add(c => c.Value, true));
            Assert.Equal("Activé", button.Find(".toggle-enabled").TextContent.Trim());

            var toggleSwitch = Render<ToggleSwitchInput>(p => Hooks<ToggleSwitchInput, bool>(p).Add(c => c.Value, true));
            Assert.NotNull(toggleSwitch.Find(".toggle-switch-container.toggle-enabled .baloonb"));
            // Clicking a switch whose Value is true pushes False.
            toggleSwitch.Find(".toggle-switch-container").Click();

            // All three inputs run the same four hooks after their value, the change pair before
            // the input pair, hence the sequence repeated three times.
            var hooks = new[] { "change", "changeAsync", "input", "inputAsync" };
            Assert.Equal(new[] { "value:True", "value:True", "value:False" }, _log.Where(l => l.StartsWith("value")));
            Assert.Equal(Enumerable.Repeat(hooks, 3).SelectMany(h => h), _log.Where(l => !l.StartsWith("value")));
        }

        /// <summary>
        /// A record, so the options serialize as JSON with property names, and the chosen value
        /// compares and prints by value.
        /// </summary>
        private record Colour(string Name, int Code);

        [Fact]
        public void SelectInput_option_values_are_JSON_and_a_choice_comes_back_as_TValue_then_runs_the_hooks()
        {
            var red = new Colour("rouge", 1);
            var blue = new Colour("bleu", 2);
            var cut = Render<SelectInput<Colour>>(p => p
                .Add(c => c.Datas, new[] { new SelectInput<Colour>.SelectInputItem { Affichage = "Rouge", Value = red },
                                           new SelectInput<Colour>.SelectInputItem { Affichage = "Bleu", Value = blue } })
                .Add(c => c.StartEmptyValue, true)
                .Add(c => c.ValueChanged, (Colour v) => _log.Add($"value:{v}"))
                .Add(c => c.OnChange, () => _log.Add("change"))
                .Add(c => c.OnChangeAsync, () => { _log.Add("changeAsync"); return Task.CompletedTask; }));

            var options = cut.FindAll("option");
            // The empty option added by StartEmptyValue has no value attribute, hence null; every
            // other option's value is its item's Value as JSON.
            Assert.Equal(new[] { null, "{\"Name\":\"rouge\",\"Code\":1}", "{\"Name\":\"bleu\",\"Code\":2}" },
                options.Select(o => o.GetAttribute("value")));

            // Sending the third option's JSON deserializes to a Colour equal to blue. Only the
            // change hooks are bound here, so the log ends with them.
            cut.Find("select").Change(options[2].GetAttribute("value"));
            cut.WaitForAssertion(() => Assert.Equal(new[] { $"value:{blue}", "change", "changeAsync" }, _log));

            // The empty option of a non-nullable TValue gives its default.
            var numbers = Render<SelectInput<int>>(p => p
                .Add(c => c.StartEmptyValue, true)
                .Add(c => c.Value, 1)
                .Add(c => c.ValueChanged, (int v) => _log.Add($"int:{v}")));
            // With Value 1, choosing "" pushes 0, int's default, rather than keeping 1.
            numbers.Find("select").Change("");
            Assert.Equal("int:0", _log.Last());
        }

        [Fact]
        public void SelectInput_Disabled_renders_the_options_with_no_change_handler()
        {
            var cut = Render<SelectInput<int>>(p => p
                .Add(c => c.Disabled, true)
                .Add(c => c.Value, 2)
                .Add(c => c.Datas, new[] { 1, 2 }.Select(i => new SelectInput<int>.SelectInputItem { Affichage = $"n{i}", Value = i })));

            var select = cut.Find("select");
            // Disabled keeps the current option marked selected but binds no change handler, so
            // bUnit throws MissingEventHandlerException on a change event.
            Assert.True(select.HasAttribute("disabled"));
            Assert.True(cut.FindAll("option")[1].HasAttribute("selected"));
            Assert.Throws<MissingEventHandlerException>(() => select.Change("1"));
        }

        [Fact]
        public void MonthInput_lists_French_months_and_years_and_gives_the_first_day_of_the_choice()
        {
            var values = new List<DateTime>();
            var cut = Render<MonthInput>(p => p
                .Add(c => c.Value, new DateTime(2024, 3, 15))
                .Add(c => c.ValueChanged, (DateTime v) => values.Add(v)));

            var selects = cut.FindAll("select");
            var months = selects[0].QuerySelectorAll("option");
            var years = selects[1].QuerySelectorAll("option");
            // The option text is the French month name, and index 2 (March) is selected from the
            // Value of 15 March 2024.
            Assert.Equal(new[] { "janvier", "mars", "décembre" }, new[] { 0, 2, 11 }.Select(i => months[i].TextContent));
            Assert.True(months[2].HasAttribute("selected"));
            Assert.Equal("1900", years[0].TextContent);
            // Years run from 1900 to ten years past the current UTC year, so this bound moves with
            // the clock.
            Assert.Equal((DateTime.UtcNow.Year + 10).ToString(), years[^1].TextContent);

            // Picking month 5 keeps the year 2024 and resets the day to 1, so 15 March becomes 1
            // May.
            selects[0].Change("5");
            cut.WaitForAssertion(() => Assert.Equal(new[] { new DateTime(2024, 5, 1) }, values));
            // The selects are re-queried after the re-render; the year change keeps month 5 from
            // the previous choice, giving 1 May 2020.
            cut.FindAll("select")[1].Change("2020");
            cut.WaitForAssertion(() => Assert.Equal(new DateTime(2020, 5, 1), values.Last()));
        }

        [Fact]
        public void TelephoneInput_formats_after_first_render_and_on_change_and_blank_gives_null()
        {
            var cut = Render<TelephoneInput>(p => p
                .Add(c => c.Value, "0612345678")
                .Add(c => c.ValueChanged, (string v) => _log.Add($"value:{v}")));
            // The formatted number is pushed right after the first render, before any user event:
            // "0612345678" becomes "+33 6 12 34 56 78".
            Assert.Equal(new[] { "value:+33 6 12 34 56 78" }, _log);

            // A number without a country code is read as French, so "01 23 45 67 89" gives "+33 1
            // 23 45 67 89"; blank text pushes null, logged as "value:".
            cut.Find("input").Change("01 23 45 67 89");
            cut.Find("input").Change("");
            Assert.Equal(new[] { "value:+33 6 12 34 56 78", "value:+33 1 23 45 67 89", "value:" }, _log);
        }

        [Fact]
        public void TelephoneInput_invalid_text_raises_both_exception_hooks_and_keeps_the_raw_text()
        {
            var errors = new List<InvalidPhoneNumberFormatException>();
            var cut = Render<TelephoneInput>(p => p
                .Add(c => c.ValueChanged, (string v) => _log.Add($"value:{v}"))
                .Add(c => c.OnException, e => errors.Add(e))
                .Add(c => c.OnExceptionAsync, e => { errors.Add(e); return Task.CompletedTask; }));
            // Drops whatever the first render pushed, so only the events below are counted.
            _log.Clear();

            var input = cut.Find("input");
            input.Input("12ab");
            input.Change("12ab");

            // Only one failed validation is recorded across both events, reaching OnException and
            // OnExceptionAsync once each, and the unparsed "12ab" is pushed unchanged.
            Assert.Equal(2, errors.Count);
            Assert.Equal(new[] { "value:12ab" }, _log);
        }
    }
}
