// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
namespace PureMVC.Interfaces
{
    /// <summary>
    /// A named message with an optional body and type, sent to the observers of its name.
    /// </summary>
    public interface INotification
    {
        string Name { get; }

        object Body { get; set; }

        string Type { get; set; }

        string ToString();
    }
}
