/*
 * Carries an error message together with a ProblemControl string naming the input it concerns.
 */
using System;

namespace BusinessLayer
{
    public class UserInputException : Exception
    {
        public UserInputException(string message, string problemControl) : base(message)
        {
            this.ProblemControl = problemControl;
        }

        public string ProblemControl { get; set; }
    }
}
