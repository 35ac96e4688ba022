namespace ProofServer;

public static class ProofreadingApis
{
    public static void Register(Dictionary<string, Func<ApiCall, IResult>> handlers, Store store)
    {
    }
}
