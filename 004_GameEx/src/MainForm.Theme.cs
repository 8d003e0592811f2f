using System.Drawing;

// MainForm's theme images: the background of the selection, the foreground, the reload with a new renderer.
public partial class MainForm
{
    /// <summary>
    /// The background of the selection AppState.ji (the start page, a module, an emulator ...): loaded from the theme
    /// when it is not the one shown (AppState.jj; callers set jj to notselected to have it loaded anew).
    /// </summary>
    private void lf()
    {
        if (Equals(AppState.jj, AppState.ji))
        {
            return;
        }
        AssetCache.LoadBackground(AppState.car + PathConstants.c, AppState.ji);
        AppState.jj = AppState.ji;
    }

    /// <summary>
    /// The theme's foreground over the screen: RunLoop draws it under the list, or over it when the theme's
    /// ForeGroundTopMost is set (AppState.aq); the loading screen over its background. The frame's begin (ka)
    /// draws the background.
    /// </summary>
    private void mb()
    {
        if (AssetCache.Foreground != null)
        {
            AssetCache.Foreground.q(new RectangleF(0, 0, AppState.fd, AppState.fc), 255);
        }
    }

    /// <summary>
    /// The renderer made anew (after a game, a lost device, a new resolution or window mode), with the theme's
    /// images (js) and the background of the selection, which the textures of the old renderer can't draw. The flags
    /// (true after a game) make no difference to what is made.
    /// </summary>
    private void kk(bool afterGame, bool second)
    {
        js(false, true, false);
        lf();
    }
}
