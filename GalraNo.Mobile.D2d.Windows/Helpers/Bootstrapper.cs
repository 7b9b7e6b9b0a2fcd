/*
 * Registers interface-to-implementation pairs with DependencyInjector for the OTP and secret key
 * services, their API clients, the socket messaging pieces, navigation controls, logging and the
 * speech box command handler.
 */
using GalraNo.Mobile.D2d.ApiClient.OtpProvider;
using GalraNo.Mobile.D2d.ApiClient.SecretKeyProvider;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Service.Otp;
using GalraNo.Mobile.D2d.Service.SecretKey;
using GalraNo.Mobile.D2d.Windows.MessageProcess;
using GalraNo.Mobile.D2d.Windows.NavigationCommand;
using GalraNo.Mobile.D2d.Windows.Socket;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    public static class Bootstrapper
    {
        /// <summary>
        /// Init holds no state of its own, and each call repeats every registration.
        /// </summary>
        public static void Init()
        {
            DependencyInjector.Register<IOtpService, OtpService>();
            DependencyInjector.Register<ISecretKeyService, SecretKeyService>();

            DependencyInjector.Register<IGenerateOtpApi, GenerateOtpApi>();
            DependencyInjector.Register<ISecretKeyApi, SecretKeyApi>();

            // The socket client is the only pair registered through RegisterSingleton; every other
            // pair here uses Register.
            DependencyInjector.RegisterSingleton<IWebSocketClient, WebSocketClient>();
            DependencyInjector.Register<IMessageStream, OnMessageStream>();
            DependencyInjector.Register<INavigationControls, NavigationControls>();
            DependencyInjector.Register<ISendStream, SendStream>();
            DependencyInjector.Register<ISeriLogger,SeriLogger>();
            DependencyInjector.Register<ISpeechBoxCommandHandler, SpeechBoxCommandHandler>();
        }
    }
}
