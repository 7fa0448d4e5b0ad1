namespace Sage.CRE300.Accounting.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// The class that will be used to create the validation rules that an object must pass. This
    /// class will also contain the methods that will run the validation rules.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ValidatorBase<T>
    {
        #region Protected Fields

        /// <summary>
        /// The collection that will statically contain the rues for the object being tested.
        /// </summary>
        [CLSCompliant(false)] 
        protected List<Rule<T>> _rules;

        #endregion Protected Fields

        #region Public Properties

        /// <summary>
        /// The rules for the object being tested.
        /// <para>
        /// This property will call the protected _rules field to get or set the collection of
        /// rules
        /// </para>
        /// </summary>
        public List<Rule<T>> Rules
        {
            get { return _rules; }
            set { _rules = value; }
        }
        #endregion Public Properties

        #region IsValid Method

        /// <summary>
        /// This method will return a boolean that correlates with the object being valid or invalid.
        /// This method is used to ensure that the data is valid before the user can perform any
        /// actions on the entity such as adding or updating the
        /// entities.
        /// </summary>
        /// <param name="entity">
        /// The entity that must be validated.
        /// </param>
        /// <returns>
        /// This method will return a boolean that correlates with the object being valid or
        /// invalid.
        /// </returns>
        public bool IsValid(T entity)
        {
            // With no rules list an entity is reported invalid, unlike the error methods, which
            // report no errors in that case.
            bool isValid = false;
            if (Rules != null)
            {
                // All stops at the first failing rule, so later rules are not run once one fails.
                isValid = Rules.All(r => r.Test(entity));
            }

            return isValid;
        }
        #endregion IsValid Method

        #region GetFirstError Method

        /// <summary>
        /// This method will get the first error within the list of rules that fails.  The first
        /// error will be returned.
        /// </summary>
        /// <param name="entity">
        /// The entity being tested for validation.
        /// </param>
        /// <returns>
        /// This method will get the first error within the list of rules that fails.  The first
        /// error will be returned.
        /// </returns>
        public string GetFirstError(T entity)
        {
            string error = string.Empty;
            if (Rules != null)
            {
                // Rules are tried in list order, so the order in each validator's constructor
                // decides which message comes first.
                Rule<T> rule = Rules.FirstOrDefault(r => !r.Test(entity));
                if (rule != null)
                {
                    // An empty string means every rule passed or the list is null; callers cannot
                    // tell these apart from the return value.
                    error = rule.Message;
                }
            }

            return error;
        }
        #endregion GetFirstError Method

        #region GetAllErrors Method

        /// <summary>
        /// This method is used to get all the validation errors that occured when validating the
        /// passed in entity. All errors will be returned in one string so that the entire string
        /// could be displayed to the user. This method will assume that the user will want to
        /// correct all errors at once.
        /// </summary>
        /// <param name="entity">
        /// The entity being tested for validation.
        /// </param>
        /// <returns>
        /// This method is used to get all the validation errors that occured when validating the
        /// passed in entity. All errors will be returned in one string so that the entire string
        /// could be displayed to the user.
        /// </returns>
        public string GetAllErrors(T entity)
        {
            string errors = string.Empty;
            if (Rules != null)
            {
                // Where is lazy, so each Test runs only when Aggregate enumerates it below.
                IEnumerable<Rule<T>> failedRules = Rules.Where(r => !r.Test(entity));
                // Each message ends with a line break, so two failures give "A\r\nB\r\n" on
                // Windows; no failures give an empty string.
                errors = failedRules.Aggregate(new StringBuilder(),
                    (sb, r) => sb.AppendLine(r.Message), sb => sb.ToString());
            }

            return errors;
        }
        #endregion GetAllErrors Method

        #region GetErrorList Method

        /// <summary>
        /// This method will return a list of all the errors that accur when validating a given
        /// entity.
        /// </summary>
        /// <param name="entity">
        /// The entity being tested for validation.
        /// </param>
        /// <returns>
        /// A List of strings containing all the errors that exist when validating a recod.
        /// </returns>
        public List<string> GetErrorList(T entity)
        {
            // Never returns null; a null rules list or a passing entity both yield an empty list.
            List<string> errors = new List<string>();
            if (Rules != null)
            {
                IEnumerable<Rule<T>> failedRules = Rules.Where(r => !r.Test(entity));
                foreach (Rule<T> rule in failedRules)
                {
                    errors.Add(rule.Message);
                }
            }

            return errors;
        }
        #endregion GetErrorList Method
    }
}
