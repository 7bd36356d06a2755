/*
 * Drives scene 3's dropdown and input samples with select, type and button steps and checks the
 * text they show.
 */
using Xunit;

public class TextMeshProTests
{
    [Fact]
    public void DropdownSampleShowsBothValuesOrAnErrorWhenNothingIsSelected()
    {
        var play = new Play(3);
        Assert.Contains("text: Error: Please make a selection", play.Do("button button", "show"));
        // Picking option 2 on the placeholder dropdown lists both values.
        Assert.Contains(@"text: Selected values:\n0 - 2", play.Do("select dropdown with placeholder 2", "button button", "show"));
    }

    [Fact]
    public void ValidatorsKeepDigitsAndFormatAPhoneNumberAsItIsTyped()
    {
        var play = new Play(3);
        string shown = play.Do("type digits 4a2", "type phone 0123", "show");
        Assert.Contains("digits: 42", shown);
        Assert.Contains("phone: (012) 3", shown);
        // Typing continues from "(012) 3", dropping the letter and dash.
        Assert.Contains("phone: (012) 345-6789", play.Do("type phone x456-789", "show"));
    }
}
