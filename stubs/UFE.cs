// Stand-in for the UFE fighting engine's config asset: the roster of characters. Whoever builds the
// scene fills it, as the asset would.
public class UFE
{
    public static Config config = new Config();

    public class Config
    {
        public CharacterInfo[] characters = new CharacterInfo[0];
    }

    public class CharacterInfo
    {
        public string characterName;
    }
}
