namespace ProofServer;

public static class ServiceApis
{
    public static void Register(Dictionary<string, Func<ApiCall, IResult>> handlers, Store store)
    {
    }
}
