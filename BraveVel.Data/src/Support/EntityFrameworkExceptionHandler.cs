/*
 * Flattens the validation errors of a DbEntityValidationException into readable lines and, by
 * default, also writes them to the debug output.
 */
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;

namespace BraveVel.Data.Support
{
    public static class EntityFrameworkExceptionHandler
    {
        public static List<string> GetListOfDbEntityValidationErrors(DbEntityValidationException dbEntityEx, bool printToDebug = true)
        {
            List<string> errorlist = new List<string>();

            // A null exception, or one with no entity errors, yields an empty list and prints
            // nothing.
            if ((dbEntityEx == null) || (!dbEntityEx.EntityValidationErrors.Any()))
                return errorlist;

            foreach (var validationResult in dbEntityEx.EntityValidationErrors)
            {
                // Each entity adds a header line followed by one line per property error, so two
                // errors on one entity give three lines.
                errorlist.Add(string.Format("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:", validationResult.Entry.Entity.GetType().Name, validationResult.Entry.State));
                if (validationResult.ValidationErrors.Any())
                {
                    foreach (var validationError in validationResult.ValidationErrors)
                    {
                        errorlist.Add(string.Format("- Property: \"{0}\", Error: \"{1}\"", validationError.PropertyName, validationError.ErrorMessage));
                    }
                }
            }

            if (printToDebug)
            {
                PrintToDebug(errorlist);
            }
            return errorlist;
        }

        private static void PrintToDebug(List<string> errorList)
        {
            foreach (var error in errorList)
            {
                // Debug.WriteLine is compiled only into builds with DEBUG defined, so release
                // builds print nothing.
                System.Diagnostics.Debug.WriteLine(error);
            }
        }
    }
}
