/*
 * Holds a success flag and error message text for a startup attempt.
 */
namespace midaTra.Plugins.AntiPaper.Models
{
    public class InitializeStartupResult
    {
        public bool IsSuccess { get; set; }

        public string ErrorMessage { get; set; }
    }
}
