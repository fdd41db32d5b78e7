/*
 * Declares quality, preset and TMO choices; presets step by ten from Soft, and Custom stands apart
 * at 999.
 */
namespace BeautifyEffect {
    public enum BEAUTIFY_QUALITY {
        BestQuality, BestPerformance
    }

    public enum BEAUTIFY_PRESET {
        Soft = 10,
        Medium = 20,
        Strong = 30,
        Exaggerated = 40,
        Custom = 999
    }

    public enum BEAUTIFY_TMO {
        Linear = 0,
        ACES = 10,
    }
}
