// Stand-ins for SDK namespaces the game imports but uses nothing from (not the real SDKs):
// ChartboostSDK and UnityAnalytics (TankCtrl), FlowAndroid (GameOverUIController), and billing's
// UnityEngine.Purchasing and Purchasing (ZALNERIO/IAPCtrl, whose BuyProduct buys nothing). Each holds
// one internal marker so that the `using` resolves.
namespace ChartboostSDK { internal static class NamespaceMarker { } }
namespace UnityAnalytics { internal static class NamespaceMarker { } }
namespace FlowAndroid { internal static class NamespaceMarker { } }
namespace UnityEngine.Purchasing { internal static class NamespaceMarker { } }
namespace Purchasing { internal static class NamespaceMarker { } }
