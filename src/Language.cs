/// <summary>
/// Two interface languages; the menu's language buttons carry them as numbers.
/// </summary>
public enum Language {english, russian}
