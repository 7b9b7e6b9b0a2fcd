using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GalraNo.Mobile.D2d.ApiClient.OtpProvider;
using GalraNo.Mobile.D2d.ApiClient.SecretKeyProvider;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Windows.Helpers;
using Xunit;

namespace GalraNo.Mobile.D2d.Tests
{
    public class ErrorPathTests
    {
        /// <summary>
        /// A server that answers every request the same way, or a network that fails.
        /// </summary>
        private class FixedAnswer : HttpMessageHandler
        {
            private readonly Func<HttpResponseMessage> answer;
            public FixedAnswer(Func<HttpResponseMessage> answer) { this.answer = answer; }
            /// <summary>
            /// The request is ignored. answer runs once per request, so a throwing answer stands
            /// for a network failure.
            /// </summary>
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                return Task.FromResult(answer());
            }
        }

        private static ISeriLogger Logger()
        {
            // The log folder is created before Init, as Program.Main does.
            Directory.CreateDirectory(LocationProperties.LogFolderPath);
            Bootstrapper.Init();
            return DependencyInjector.Retrieve<ISeriLogger>();
        }

        [Fact]
        public void A_failed_code_request_gives_no_code()
        {
            // The 500 answer has no body.
            var api = new GenerateOtpApi(new HttpClient(new FixedAnswer(() => new HttpResponseMessage(HttpStatusCode.InternalServerError))), Logger());
            OtpResultDto result = api.GenerateOTP();
            // A failed request gives an empty code, not a null one.
            Assert.Equal(string.Empty, result.otp);
            Assert.Equal("Internal server error", result.message);
        }

        [Fact]
        public async Task A_key_request_without_network_reports_a_failed_secure_connection()
        {
            var api = new SecretKeyApi(new HttpClient(new FixedAnswer(() => throw new HttpRequestException("no network"))), Logger());
            SecureConnectionKey result = await api.CallSecretkeyAPI();
            Assert.False(result.isSecureConnection);
            Assert.Equal("secure connection failed", result.secureConnectionMsg);
            // A network failure gives no apiData, and secureConnectionMsg carries the fixed text.
            Assert.Null(result.apiData);
        }

        [Fact]
        public void Error_replies_prefer_detail_and_keep_plain_text_as_the_error()
        {
            // detail is preferred when both detail and error are present. A body that is not JSON
            // becomes the message as it is.
            Assert.Equal("key expired", ExceptionBuilder.GetErrorMessage("{\"detail\":\"key expired\",\"error\":\"401\"}", null).errorMessage);
            Assert.Equal("401", ExceptionBuilder.GetErrorMessage("{\"error\":\"401\"}", null).errorMessage);
            Assert.Equal("Bad Gateway", ExceptionBuilder.GetErrorMessage("Bad Gateway", null).errorMessage);
        }
    }
}
