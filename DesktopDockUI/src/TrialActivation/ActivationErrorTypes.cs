namespace DesktopDockUI.TrialActivation
{
    /// <summary>
    /// Represents errors that occur during activation.
    /// </summary>
    public enum ActivationErrorTypes
    {
        /// <summary>
        /// The operation completed successfully.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The operation failed.
        /// </summary>
        GenericFailure = -1,

        /// <summary>
        /// One or more parameters were invalid.  For example, an invalid email address 
        /// or serial number was provided.
        /// </summary>
        InvalidParams = -2,

        /// <summary>
        /// The operation failed since you've reached the product activation limit.  
        /// </summary>
        LimitReached = -3,

        /// <summary>
        /// The email needs validation before the operation can succeed.
        /// </summary>
        EmailNeedsValidation = -4,
    }
}
