/*
 * Builds the tutorial overlay settings for five features, one static method each, so every call
 * returns a new TutorialConfig whose spotlight, two text lines, arrow and button values are fixed
 * literals. Callers can change the returned object without affecting later calls.
 */
#region Extension Classes

public static class F88TutorialConfigs
{
    /// <summary>
    /// Uses a 2048 by 1555 button size and leaves ButtonPosition unset, so it keeps
    /// TutorialConfig's default; the literal 1555 is an int that the Vector2 constructor takes as a
    /// float.
    /// </summary>
    public static RENNOTIA.Client.F88.TutorialConfig GetLevelUpGiftsTutorialConfigData()
    {
        return new RENNOTIA.Client.F88.TutorialConfig
        {
            SpotlightPosition = new UnityEngine.Vector2(0.055f, 0.905f),
            SpotlightSize = 0.085f,
            SpotlightRatio = 1.55f,
            TextContentLine1 = "Level up to",
            TextContentLine2 = "win rewards!",
            TextSize = new UnityEngine.Vector2 (750f, 450f),
            TextPosition = new UnityEngine.Vector2(0f, 400f),
            ArrowPosition = new UnityEngine.Vector2(-525f, 765f),
            ArrowRotation = -17f,
            ButtonSize = new UnityEngine.Vector2(2048f, 1555)
        };
    }

    /// <summary>
    /// ButtonPosition is not set here either, so only the button size, 500 by 215, is given and the
    /// position keeps its default.
    /// </summary>
    public static RENNOTIA.Client.F88.TutorialConfig GetHourlyBoostTutorialConfig()
    {
        return new RENNOTIA.Client.F88.TutorialConfig
        {
            SpotlightPosition = new UnityEngine.Vector2(0.5f, 0.07f),
            SpotlightSize = 0.088f,
            SpotlightRatio = 0.55f,

            TextPosition = new UnityEngine.Vector2(0f, 385f),
            TextSize = new UnityEngine.Vector2(740f, 450f),
            TextContentLine1 = "Check out the",
            TextContentLine2 = "FREE COINS BONUS!",

            ArrowPosition = new UnityEngine.Vector2(45f, 370f),
            ArrowRotation = 113,

            ButtonSize = new UnityEngine.Vector2(500f, 215f)
        };
    }

    /// <summary>
    /// One of two configs that set ButtonPosition; here the button sits at -662 on x with y at 0.
    /// </summary>
    public static RENNOTIA.Client.F88.TutorialConfig GetLevelupBoostTutorialConfig()
    {
        return new RENNOTIA.Client.F88.TutorialConfig
        {
            SpotlightPosition = new UnityEngine.Vector2(0.18f, 0.065f),
            SpotlightSize = 0.056f,
            SpotlightRatio = 1.5f,

            TextPosition = new UnityEngine.Vector2(-585f, 310f),
            TextSize = new UnityEngine.Vector2(700f, 450f),
            TextContentLine1 = "Check out the special",
            TextContentLine2 = "LEVEL UP BONUS!",

            ArrowPosition = new UnityEngine.Vector2(-590f, 300f),
            ArrowRotation = 105f,

            ButtonPosition = new UnityEngine.Vector2(-662f, 0f),
            ButtonSize = new UnityEngine.Vector2(150f, 160f)
        };
    }

    /// <summary>
    /// Also sets ButtonPosition, at -595, 134, with a square 140 by 140 button.
    /// </summary>
    public static RENNOTIA.Client.F88.TutorialConfig GetQuestMapTutorialConfig()
    {
        return new RENNOTIA.Client.F88.TutorialConfig
        {
            SpotlightPosition = new UnityEngine.Vector2(0.208f, 0.14f),
            SpotlightSize = 0.08f,
            SpotlightRatio = 1.5f,

            TextPosition = new UnityEngine.Vector2(0f, 375f),
            TextSize = new UnityEngine.Vector2(656f, 400f),
            TextContentLine1 = "Check out our",
            TextContentLine2 = "BRAND NEW MAP!",

            ArrowPosition = new UnityEngine.Vector2(-397f, 346f),
            ArrowRotation = 64f,

            ButtonPosition = new UnityEngine.Vector2(-595f, 134f),
            ButtonSize = new UnityEngine.Vector2(140f, 140f)
        };
    }

    /// <summary>
    /// Reuses the 2048 by 1555 button size of the level-up gifts config and, like it, sets no
    /// ButtonPosition.
    /// </summary>
    public static RENNOTIA.Client.F88.TutorialConfig GetXpBoostTutorialConfig()
    {
        return new RENNOTIA.Client.F88.TutorialConfig
        {
            SpotlightPosition = new UnityEngine.Vector2(0.28f, 0.065f),
            SpotlightSize = 0.072f,
            SpotlightRatio = 0.83f,

            TextPosition = new UnityEngine.Vector2(0f, 260f),
            TextSize = new UnityEngine.Vector2(530f, 400f),
            TextContentLine1 = "Check out the",
            TextContentLine2 = "XP BOOST!",

            ArrowPosition = new UnityEngine.Vector2(-310f, 295f),
            ArrowRotation = 75f,

            ButtonSize = new UnityEngine.Vector2(2048f, 1555f)
        };
    }
}

#endregion Extension Classes
