using System.Collections.Generic;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// The loss budget of a length based limit of a loss test. The loss test's detail has the same
    /// fields as the MPO one, so it is shown by the MPO budget form.
    /// </summary>
    public class LossLengthBasedLimitDetailForm : DetailDialogs.MpoBasedLimitDetailForm
    {
        public LossLengthBasedLimitDetailForm(List<LossLengthBasedLimitDetail> limDetail, string limName)
            : base(limDetail != null ? limDetail.ConvertAll(ToMpoDetail) : null, limName)
        {
        }

        private static MpoLossLengthBasedLimitDetail ToMpoDetail(LossLengthBasedLimitDetail detail)
        {
            if (detail == null)
                return null;
            MpoLossLengthBasedLimitDetail mpo = new MpoLossLengthBasedLimitDetail();
            mpo.Wavelength = detail.Wavelength;
            mpo.LossPerSplice = detail.LossPerSplice;
            mpo.LossPerConnector = detail.LossPerConnector;
            mpo.LossPerKm = detail.LossPerKm;
            mpo.Splices = detail.Splices;
            mpo.Connectors = detail.Connectors;
            mpo.LengthKm = detail.LengthKm;
            mpo.SpliceLoss = detail.SpliceLoss;
            mpo.ConnectorLoss = detail.ConnectorLoss;
            mpo.TestConnectorLoss = detail.TestConnectorLoss;
            mpo.AttenLoss = detail.AttenLoss;
            mpo.TotalLoss = detail.TotalLoss;
            return mpo;
        }
    }
}
