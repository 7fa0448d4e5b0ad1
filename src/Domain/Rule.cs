namespace Sage.CRE300.Accounting.Domain
{
    using System;

    /// <summary>
    /// The class where the validation rule is set.  The validation rule will be the method that
    /// will be run whenever an item is validated.  It will return a boolean to tell you if the
    /// entity is valid or not.
    /// </summary>
    /// <typeparam name="T">
    /// The type of entity that must be validated.
    /// </typeparam>
    public class Rule<T>
    {
        /// <summary>
        /// The method that will validate the entity.
        /// </summary>
        public Func<T, bool> Test { get; set; }

        /// <summary>
        /// The message that will be returned if there is a failure when validating the entity.
        /// </summary>
        public string Message { get; set; }
    }
}
