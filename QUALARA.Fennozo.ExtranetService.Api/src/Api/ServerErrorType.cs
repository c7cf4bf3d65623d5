namespace QUALARA.Fennozo.ExtranetService.Api.Api
{
    /// <summary>
    /// Error codes of the online-edition service replies (0 = success); numbered in the order the
    /// ChangePassword reply handling lists them.
    /// </summary>
    public enum ServerErrorType
    {
        CurrentPasswordNotMatched = 1,
        ConfirmPasswordNotMatched,
        InvalidUserCredential,
        PasswordIsRecentlyUsed,
        PasswordPolicyMismatch,
        NewPasswordEqualsCurrentPassword,
        CurrentPasswordIsNotBase64,
        NewPasswordIsNotBase64,
        ConfirmPasswordIsNotBase64
    }
}
