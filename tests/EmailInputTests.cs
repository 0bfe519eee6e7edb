/*
 * Drives EmailInput only through its rendered fields and buttons, recording every
 * EmailComponentData passed to OnClickAsync. RenderFilled fills recipients, subject and message
 * with change events, in the order the two inputs and the textarea appear. Send clicks the button
 * whose text is "Envoyer". The tests cover splitting recipients on ";", the per-field error
 * messages and Clear.
 */
using Bunit;
using com.evrivo.lib.BlazorComponents.Components.Inputs;
using com.evrivo.lib.BlazorComponents.Models.ComponentDatas;
using Xunit;

namespace com.evrivo.lib.BlazorComponents.Tests
{
    public class EmailInputTests : BunitContext
    {
        private readonly List<EmailComponentData> _sent = new();

        private IRenderedComponent<EmailInput> RenderFilled(string destinataires, string objet, string message)
        {
            var cut = Render<EmailInput>(p => p.Add(c => c.OnClickAsync, data => { _sent.Add(data); return Task.CompletedTask; }));
            var inputs = cut.FindAll("input");
            inputs[0].Change(destinataires);
            inputs[1].Change(objet);
            cut.Find("textarea").Change(message);
            return cut;
        }

        /// <summary>
        /// Single fails when no button or several buttons read "Envoyer", so a change in the button
        /// labels shows up here.
        /// </summary>
        private static void Send(IRenderedComponent<EmailInput> cut) =>
            cut.FindAll("div.text-button").Single(b => b.TextContent.Trim() == "Envoyer").Click();

        [Fact]
        public void EmailInput_sends_the_recipients_subject_and_message_it_was_given()
        {
            var cut = RenderFilled("a@b.fr;c.d@e-f.com", "Objet", "Bonjour");

            Send(cut);

            var data = Assert.Single(_sent);
            Assert.Equal(new[] { "a@b.fr", "c.d@e-f.com" }, data.EmailAddresses);
            Assert.Equal("Objet", data.Object);
            Assert.Equal("Bonjour", data.Message);
        }

        [Fact]
        public void EmailInput_trims_the_addresses_after_a_separator()
        {
            var cut = RenderFilled("a@b.fr; c@d.fr", "Objet", "Bonjour");

            Send(cut);

            Assert.Equal(new[] { "a@b.fr", "c@d.fr" }, Assert.Single(_sent).EmailAddresses);
        }

        [Fact]
        public void EmailInput_empty_fields_and_malformed_address_show_their_errors_and_send_nothing()
        {
            // A message of a single space counts as empty, like the two blank fields.
            var cut = RenderFilled("", "", " ");
            Send(cut);
            // WaitForAssertion retries until the re-render shows the errors, one .email-error
            // element per field in field order.
            cut.WaitForAssertion(() => Assert.Equal(new[] { "Le champ destinataire est vide", "Le champ objet est vide", "Le champ message est vide" },
                cut.FindAll(".email-error").Select(e => e.TextContent)));

            // A comma separator fails the address check, while the two other error elements stay
            // present but empty.
            cut.FindAll("input")[0].Change("a@b.fr,c@d.fr");
            cut.FindAll("input")[1].Change("Objet");
            cut.Find("textarea").Change("Bonjour");
            Send(cut);
            cut.WaitForAssertion(() => Assert.Equal(new[] { "Un email n'est pas correct ou les emails ne sont pas séparé par un \";\"", "", "" },
                cut.FindAll(".email-error").Select(e => e.TextContent)));

            Assert.Empty(_sent);
        }

        [Fact]
        public async Task EmailInput_Clear_empties_the_three_fields_through_each_input()
        {
            var cut = RenderFilled("a@b.fr", "Objet", "Bonjour");

            // Clear runs through InvokeAsync so any re-render it triggers happens on the
            // renderer's dispatcher.
            await cut.InvokeAsync(cut.Instance.Clear);

            // A missing value attribute is treated as empty, hence the fallback to "".
            Assert.All(cut.FindAll("input"), i => Assert.Equal("", i.GetAttribute("value") ?? ""));
            Assert.Equal("", cut.Find("textarea").TextContent);
            // Besides the markup, the component's own properties return to null, not to empty
            // strings.
            Assert.Null(cut.Instance.Destinataires);
            Assert.Null(cut.Instance.Object);
            Assert.Null(cut.Instance.Message);
        }
    }
}
