/*
 * Holds a static queue of voice strings and an initializer that returns at once.
 */
using System.Collections.Generic;

public class FTETempVoiceData
{
    public static Queue<string> voices;

    public static void initFTEVoices(FTEStepSavePoint save)
    {
        return ;
    }
}
