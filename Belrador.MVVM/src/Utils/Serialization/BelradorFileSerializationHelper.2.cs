/*
 * Reads and writes a TModel as XML through XmlSerializer and reports the outcome as a result
 * object rather than throwing. In each method an outer try around opening the stream records file
 * errors, and an inner try around the serializer call records serializer errors. Each caught
 * exception's message is kept in the result and written to Trace together with its stack trace.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace Belrador.MVVM.Utils.Serialization
{
    public sealed class BelradorFileSerializationHelper<TModel>
        where TModel : class, new()
    {
        #region Constructors.

        public BelradorFileSerializationHelper()
            : base()
        {
        }

        #endregion Constructors.

        #region Public Methods.

        public DeserializeResult<TModel> Deserialize(string path)
        {
            bool wasSuccessful = false;
            string errorMessage = string.Empty;
            bool wasFileError = false;
            bool wasSerializeError = false;
            TModel model = default(TModel);

            // A missing file returns early with WasSuccessful, WasFileError and WasSerializeError
            // all false and only the message set.
            if (!File.Exists(path))
            {
                errorMessage =
                    string.Format("File does not exist for path: {0}", path);

                return new DeserializeResult<TModel>(wasSuccessful, errorMessage, wasFileError, wasSerializeError, model);
            }

            try
            {
                // Opened read-only with FileShare.Read so that other readers can keep the file
                // open. A failure to open lands in the outer catch as a file error.
                using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    try
                    {
                        var serializer = GetSerializer();
                        // A null result leaves WasSuccessful false with neither error flag set and
                        // an empty message.
                        model = serializer.Deserialize(fileStream) as TModel;

                        if (model != null)
                            wasSuccessful = true;
                    }
                    catch (Exception ex)
                    {
                        wasSerializeError = true;
                        errorMessage = ex.Message;

                        Trace.WriteLine(errorMessage);
                        Trace.WriteLine(ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                wasFileError = true;
                errorMessage = ex.Message;

                Trace.WriteLine(errorMessage);
                Trace.WriteLine(ex.StackTrace);
            }

            return new DeserializeResult<TModel>(wasSuccessful, errorMessage, wasFileError, wasSerializeError, model);
        }

        public SerializeResult Serialize(string path, TModel model)
        {
            bool wasSuccessful = false;
            string errorMessage = string.Empty;
            bool wasFileError = false;
            bool wasSerializeError = false;

            try
            {
                // StreamWriter(path) creates the file or overwrites an existing one. A failure to
                // open it is reported as a file error.
                using (var sw = new StreamWriter(path))
                {
                    try
                    {
                        var serializer = GetSerializer();
                        serializer.Serialize(sw, model);

                        // Set only after Serialize returns; an exception from the serializer skips
                        // this line and is reported as a serializer error instead.
                        wasSuccessful = true;
                    }
                    catch (Exception ex)
                    {
                        wasSerializeError = true;
                        errorMessage = ex.Message;

                        Trace.WriteLine(errorMessage);
                        Trace.WriteLine(ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                wasFileError = true;
                errorMessage = ex.Message;

                Trace.WriteLine(errorMessage);
                Trace.WriteLine(ex.StackTrace);
            }

            return new SerializeResult(wasSuccessful, errorMessage, wasFileError, wasSerializeError);
        }

        #endregion Public Methods.

        #region Private Methods.

        /// <summary>
        /// A serializer is returned on each call; its generated assembly is cached and reused.
        /// </summary>
        private XmlSerializer GetSerializer()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TModel));

            return serializer;
        }

        #endregion Private Methods.
    }
}
