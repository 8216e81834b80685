/*
 * Callbacks an implementer provides to show the PAN, KYC or selfie section, show or hide its
 * loaders, and fetch or apply KYC status and flag data.
 */
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;

namespace MonoPoker.Helpers
{
    public interface IKYCListner
    {
        void ShowPanSection();
        void ShowKycSection();
        void ShowSelfieSection();
        void Hideloader();
        void ShowDefaultloader();
        void HideDefaultloader();
        void Show60Secloader();
        void Show20Secloader();
        void GetStatusList(bool isInitialCall = true);
        void UpdateFlagStatus(bool isInitialCall = true);
        void UpdateFlagUI(NodeCommonModel<KycStatusResponse> obj);
    }
}
