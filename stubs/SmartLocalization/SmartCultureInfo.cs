// Small replacement for SmartLocalization (SmartLocalization.SmartCultureInfo): one language of the game's language list.
namespace SmartLocalization
{
    /// <summary>A supported language: code (also the name of its text file), English name, writing direction.</summary>
    public class SmartCultureInfo
    {
        public string languageCode;
        public string englishName;
        public bool isRightToLeft;

        public SmartCultureInfo(string languageCode, string englishName, bool isRightToLeft)
        {
            this.languageCode = languageCode;
            this.englishName = englishName;
            this.isRightToLeft = isRightToLeft;
        }
    }
}
