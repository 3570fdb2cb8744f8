// What the Entitas code generator would produce for this project (written by hand).
public partial class Feature : Entitas.Systems
{
    public Feature(string name) { }
    public Feature() { }
}
