/// <summary>
/// Pairs a GameRecord2 with a SceneNode2 and derives display details from them. The name comes from
/// the node's target, the variant is looked up in the record's module list by the node's context,
/// and the version comes from the node's owner attributes. ToString joins these as "[version]
/// variant name".
/// </summary>
public class TrainerEntry3
{
    private readonly GameRecord2 source;
    private readonly SceneNode2 game;

    internal TrainerEntry3(GameRecord2 source, SceneNode2 game)
    {
        this.source = source;
        this.game = game;
    }

    public GameRecord2 GetSource()
    {
        return source;
    }

    public SceneNode2 GetGame()
    {
        return game;
    }

    public string Name
    {
        get { return GetGame().Target.GetName(); }
    }

    public ResourceDescriptor GetVariant()
    {
        EntryList3 entries = GetSource().GetModule();
        return entries[GetGame().Context()];
    }

    public PackedAttributes GetGameInfo()
    {
        return GetGame().Owner();
    }

    public GameMode GetGameVersion()
    {
        return GetGameInfo().GetMode();
    }

    public override string ToString()
    {
        return $"[{GetGameVersion()}] {GetVariant().Name} {Name}";
    }
}
