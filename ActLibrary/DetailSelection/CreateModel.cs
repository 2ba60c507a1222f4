namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Part-number builders kept in ActLibrary.
    /// </summary>
    public class CreateModel
    {
        /// <summary>
        /// Relay cable model: a fixed prefix plus the code inside the last brackets of the cable
        /// text ("... 3m(S03)" gives "EA-CBLR-S03"). "(N00)", empty text and text without a code
        /// give "-".
        /// </summary>
        public string CreateFullmodelRelayCable(string itemText)
        {
            string code = CodeOf(itemText);
            return code == "" || code == "N00" ? "-" : "EA-CBLR-" + code;
        }

        /// <summary>The code inside the last brackets of a combo text ("3m(S03)" gives "S03"); "" when there is none.</summary>
        public static string CodeOf(string text)
        {
            int open = (text ?? "").LastIndexOf('(');
            int close = open < 0 ? -1 : text.IndexOf(')', open);
            return close > open + 1 ? text.Substring(open + 1, close - open - 1) : "";
        }
    }
}
