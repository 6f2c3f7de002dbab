/// <summary>
/// Kinds of pack; Animal is its only member, with value 0.
/// </summary>
public enum EPack
{
    Animal
}
