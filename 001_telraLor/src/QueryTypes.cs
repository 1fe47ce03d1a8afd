/*
 * Declares two enums: activation states running from initial launch through trial, activation and
 * expiry, and the columns a search can target.
 */
namespace telraLor
{
    public enum activationState
    {
        InitialLaunch,
        Trial,
        ExtendTrial,
        TrialExpired,
        Activate,
        Activated,
        Deactivated,
        ProductKeyExpired
    }
    public enum searchColumn
    {
        Ref,
        Name,
        Path,
        Source,
        deltaE,
        Ink,
        Tag
    }
}
