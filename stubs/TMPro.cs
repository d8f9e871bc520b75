// A stand-in for TextMeshPro's text fields, which can't be had here: only the members that src/ calls.
namespace TMPro
{
    public class TMP_Text
    {
        public string text { get; set; } = "";
    }

    public class TMP_InputField
    {
        public string text { get; set; } = "";
    }
}
