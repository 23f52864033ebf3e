/*
 * Holds the data for one store entry; ShortName falls back to the full name when none is given,
 * and Url stays null unless one is supplied.
 */
namespace Jobows;

public class JobowsApp
{
    public string Name { get; set; }
    public string ShortName { get; set; }
    public string Icon { get; set; }
    public string Description { get; set; }
    public bool IsJobRelated { get; set; }
    public string Url { get; set; }

    public JobowsApp(string name, string icon, string description, bool isJobRelated, string url = null, string shortName = null)
    {
        Name = name;
        ShortName = shortName ?? name;
        Icon = icon;
        Description = description;
        IsJobRelated = isJobRelated;
        Url = url;
    }
}
