namespace Belrador.MVVM.Utils.Serialization
{
    /// <summary>
    /// Base class for: <see cref="Belrador.MVVM.Utils.Serialization.SerializeResult"/> and
    /// <see cref="Belrador.MVVM.Utils.Serialization.DeserializeResult{TModel}"/>, sets
    /// whether an attempting a serialize or deserialize operation on a class
    /// (that implements IDataModel) was successful.
    /// </summary>
    /// <remarks>
    /// This is purpose built for SCM.Common and not for general use.
    /// </remarks>
    public abstract class SerializationResultBase
    {
        #region Properties.

        /// <summary>
        /// Gets if the deserialize operation was due to an File error.
        /// </summary>
        public bool WasFileError { get; private set; }

        /// <summary>
        /// Gets if the deserialize operation was due to an serialize error.
        /// </summary>
        public bool WasSerializeError { get; private set; }

        /// <summary>
        /// Gets if the serialization manipulation was successful.
        /// </summary>
        public bool WasSuccessful { get; private set; }

        /// <summary>
        /// Gets the the message related to the success or failure based on 
        /// the <see cref="WasSuccessful"/> property.
        /// </summary>
        public string ErrorMessage { get; private set; }

        #endregion Properties.

        #region Constructors.

        /// <summary>
        /// Constructor, sets the initial state of this base class.
        /// </summary>
        /// <param name="wasSuccessful">States whether the operation was
        /// successful (not empty/null <see cref="Model"/>).</param>
        /// <param name="errorMessage">The message related to the 
        /// operation wasSuccessful flag, if successful this is string.Empty.</param>
        /// <param name="wasFileError">Whether the file could not be read.</param>
        /// <param name="wasSerializeError">Whether the object could not be read.</param>
        public SerializationResultBase(bool wasSuccessful, string errorMessage,
            bool wasFileError, bool wasSerializeError)
        {
            // No rule ties the flags together; callers should test WasSuccessful first, because
            // ErrorMessage is empty on success and for some failures.
            this.WasSuccessful = wasSuccessful;
            this.WasFileError = wasFileError;
            this.WasSerializeError = wasSerializeError;
            this.ErrorMessage = errorMessage;
        }

        #endregion Constructors.
    }
}
