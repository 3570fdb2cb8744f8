/// <summary>UI language; one TextConfigure column per value, with the same name.</summary>
public enum Language
{
    CNSimple,
    CNTrad,
    English,
    Japanese,
    German,
    Swedish,
    Danish,
    Thai,
    Korean,
    Arabic,
    French,
    Portuguese,
    Russian
}
