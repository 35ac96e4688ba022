using System.Threading.Tasks;
using ElvaTo.Core;
using ElvaTo.Definitions;
using Xunit;

namespace ElvaTo.Tests
{
    [Collection("Service")]
    public class AccountTests
    {
        private readonly ProofServerFixture fixture;

        public AccountTests(ProofServerFixture fixture)
        {
            this.fixture = fixture;
            fixture.Reset();
        }

        [Fact]
        public async Task StandInAnswers()
        {
            var result = await Service.LogOut();
        }
    }
}
