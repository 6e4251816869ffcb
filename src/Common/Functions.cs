namespace Common;

public class Functions
{
}
