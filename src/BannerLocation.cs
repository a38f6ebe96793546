/// <summary>
/// Where a banner ad shows; NativeClass names HOME "Home" and every other place "default".
/// </summary>
public enum BannerLocation {
    HOME
}
