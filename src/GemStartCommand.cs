/*
 * Overrides openStore to open the game's store listing, then quit the application.
 */
using UnityEngine;

public class GemStartCommand : StartCommand
{
    protected override void openStore()
    {
        Application.OpenURL("market://details?id=com.Company.MagicGem");
        Application.Quit();
    }
}
