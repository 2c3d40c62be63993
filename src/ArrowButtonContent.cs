/// <summary>
/// One entry of an ArrowButton: its id and the text shown.
/// </summary>
public class ArrowButtonContent
{
    public string Name;
    public string DisplayName;
}
