namespace ProofServer;

public static class AccountApis
{
    public static void Register(Dictionary<string, Func<ApiCall, IResult>> handlers, Store store)
    {
    }
}
