/*
 * Result types for file serialization, plus a non-generic front that forwards to the generic
 * helper. SerializationResultBase records success, an error message and which stage failed, each
 * set once by the constructor. DeserializeResult adds the model that was read.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Belrador.MVVM.Utils.Serialization
{
    public abstract class SerializationResultBase
    {
        /// <summary>
        /// The two error flags let callers such as the file handler name the failing stage in their
        /// messages.
        /// </summary>
        public SerializationResultBase(bool wasSuccessful, string errorMessage, bool wasStreamWriterError, bool wasXmlSerializerError)
        {
            this.WasSuccessful = wasSuccessful;
            this.ErrorMessage = errorMessage;
            this.WasStreamWriterError = wasStreamWriterError;
            this.WasXmlSerializerError = wasXmlSerializerError;
        }

        public string ErrorMessage { get; private set; }

        public bool WasStreamWriterError { get; private set; }

        public bool WasSuccessful { get; private set; }

        public bool WasXmlSerializerError { get; private set; }
    }

    public sealed class DeserializeResult<TModel> : SerializationResultBase
        where TModel : class
    {
        public DeserializeResult(bool wasSuccessful, string errorMessage, bool wasStreamWriterError, bool wasXmlSerializerError, TModel deserializedModel) : base (wasSuccessful, errorMessage, wasStreamWriterError, wasXmlSerializerError)
        {
            this.DeserializedModel = deserializedModel;
        }

        public TModel DeserializedModel { get; private set; }
    }



    /// <summary>
    /// Each call builds a fresh generic helper for TModel, so nothing is kept between calls and the
    /// model type is chosen per call rather than per instance.
    /// </summary>
    public sealed class BelradorFileSerializationHelper
    {
        public DeserializeResult<TModel> Deserialize<TModel>(string path) where TModel : class, new()
        {
            var helper = new BelradorFileSerializationHelper<TModel>();

            return helper.Deserialize(path);
            
        }

        public SerializeResult Serialize<TModel>(string path, TModel model) where TModel : class, new()
        {
            var helper = new BelradorFileSerializationHelper<TModel>();

            return helper.Serialize(path, model);
        }
    }
}
