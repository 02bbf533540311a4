namespace Game.Data.Local
{
    /// <summary>
    /// One word of the local dictionary (table ConfigLocalBookWords); the texts default to "".
    /// </summary>
    public class ConfigLocalBookWords
    {
        public long id;
        public string word = "";
        public string prounce = "";
        public string explain = "";
    }
}
