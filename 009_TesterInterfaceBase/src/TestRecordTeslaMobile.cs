using System.Linq;

namespace TesterInterfaceBase
{
    // Test Tesla Record
    public class TestRecordTeslaMobile : TestRecord, IMpoImageResult
    {
        #region IMpoImageResult Interface Methods
        
        /// <summary>
        /// Identify implementation of IMpoImageResult from test source
        /// </summary>
        public override IMpoImageResult GetMpoImageInterface()
        {
            // This record type implements IMpoImageResult but never holds MPO images, so every
            // query below reports none.
            return (IMpoImageResult)this;
        }

        /// <summary>
        /// Check to see if an image result is included in record for either End
        /// </summary>
        public bool HasMpoFiberImage()
        {
            return false;
        }

        public bool HasMpoFiberImage(FiberEnd end)
        {
            return false;
        }
        
        public bool isMpoImageSingle(TestID testType)
        {
            return false;
        }

        public FiberMpoImageTest GetMpoImageTest(FiberEnd end)
        {
            return null;
        }
        #endregion IMpoImageResult

        /// <summary>
        /// This record type supplies no metadata.
        /// </summary>
        protected override RecordMetaData  ExtractMetaDataFromResult()
        {
            return null;
        }
    }
}
