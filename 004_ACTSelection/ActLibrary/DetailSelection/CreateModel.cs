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
            string text = itemText ?? "";
            int open = text.LastIndexOf('(');
            int close = open < 0 ? -1 : text.IndexOf(')', open);
            string code = close > open + 1 ? text.Substring(open + 1, close - open - 1) : "";
            return code == "" || code == "N00" ? "-" : "EA-CBLR-" + code;
        }
    }
}
