using System.Threading.Tasks;
using ElvaTo.Core;
using ElvaTo.Definitions;
using ElvaTo.Models;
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
        public async Task PasswordSignIn()
        {
            var result = (UserAuthResult)await Service.Login("editor@example.com", "secret1");
            Assert.Equal(QuadalorStatusCodes.OK, result.code);
            Assert.Equal("1001", Service.LoginedUser.Id);
        }
    }
}
