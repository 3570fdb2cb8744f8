/// <summary>Debug log messages.</summary>
public static class EazyToRead
{
    /// <summary>
    /// Plain readable strings with no format placeholders. They are mutable static fields, so any
    /// code can reassign them.
    /// </summary>
    public static string creatTank = "create the player's tank";
    public static string creatAiTank = "create the AI tanks";
    public static string randomScene = "pick a random scene";
    public static string revice = "revive";
    public static string propRevive = "revive from a prop";
}
