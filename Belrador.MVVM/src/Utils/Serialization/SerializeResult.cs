namespace Belrador.MVVM.Utils.Serialization
{
    /// <summary>
    /// Sets whether an attempting a serialize operation on a class
    /// (that implements IDataModel) was successful.
    /// </summary>
    public sealed class SerializeResult
        : SerializationResultBase
    {
        #region Constructors.

        /// <summary>
        /// Constructor, sets the initial state of this base class.
        /// </summary>
        /// <param name="wasSuccessful">States whether the operation was
        /// successful.</param>
        /// <param name="errorMessage">The message related to the 
        /// operation wasSuccessful flag, if successful this is string.Empty.</param>
        /// <param name="wasStreamWriterError">Whether the file could not be written.</param>
        /// <param name="wasXmlSerializerError">Whether the object could not be written.</param>
        public SerializeResult(bool wasSuccessful, string errorMessage,
                bool wasStreamWriterError, bool wasXmlSerializerError)
                : base(wasSuccessful, errorMessage, wasStreamWriterError, wasXmlSerializerError)
        { }

        #endregion Constructors.
    }
}
