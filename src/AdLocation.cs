/// <summary>
/// Names the places an ad may belong to: none, game, pause or menu.
/// </summary>
public enum AdLocation { none, game, pause, menu}
