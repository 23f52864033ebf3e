namespace Jobows;

public static class JobowsEdition
{
    /// <summary>True only for the paid/Pro build. The free demo defines JOBOWS_TRIAL, which clears
    /// this flag and (via <see cref="DisplayName"/>) labels the edition everywhere it's shown.</summary>
    public static readonly bool IsPro =
#if JOBOWS_TRIAL
        false;
#else
        true;
#endif

    public static string DisplayName => IsPro ? "Jobows Pro" : "Jobows Demo";
}
