// What the Entitas code generator would produce for this project (written by hand).
public partial class Contexts
{
    static Contexts _sharedInstance;

    public static Contexts sharedInstance
    {
        get { if (_sharedInstance == null) _sharedInstance = new Contexts(); return _sharedInstance; }
        set { _sharedInstance = value; }
    }

    public GameContext game { get; set; }
    public InputContext input { get; set; }

    public Contexts()
    {
        game = new GameContext();
        input = new InputContext();
    }
}
