/// <summary>
/// The panels that SceneController shows and hides, in the order of its serialized panels.
/// </summary>
public enum Scene
{
    Home,
    Gameplay,
    Pause,
    Complete,
    Shop,
    Pack
}
