/*
 * Bounds and defaults for the resume settings. Both save frequencies range from 1 to 10 and
 * default to 2 and 4 respectively, and all three switches default to on.
 */
namespace Landevik.WMP.Resume
{
    public class ResumeDefaultProperties
    {
        public const int      SaveFrequencyMinValue = 1;
        public const int      SaveFrequencyMaxValue = 10;
        public const int       SaveFrequencyDefaultValue= 2;

        public const int SaveToDiskFrequencyMinValue = 1;
        public const int SaveToDiskFrequencyMaxValue = 10;
        public const int SaveToDiskFrequencyDefaultValue = 4;

        public const bool ForceSaveToDiskAtClosing=true;
        public const bool ConfirmResume=true;
        public const bool RecoverPosition=true;
    }

    
}
