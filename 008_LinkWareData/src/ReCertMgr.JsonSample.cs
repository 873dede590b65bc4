/*
{
	"CreatedBy": "WWWWWWWWWWWWWWWWWWWWWWWWW",
	"CreatedByCompany": "MMMMMMMMMMMMMM",
	"CreatedOn": "2001-12-31",
	"Version": "1.0",
	"FiStdList": [
    {
      "Name": "PG50-0",
      "CableTypeSpecList": [
        {
          "CableType": "Multimode 50",
          "ModalBWMin": 0,
          "ModalBWMax": 700,
          "AdapterLoss": 0.2,
          "SpliceLoss": 0.5,
          "FixedLoss850": 1.8,
          "FixedLoss1300": 10.0,
          "FixedLoss1310": 10.0,
          "FixedLoss1550": 10.0,
          "LossPerKm850": 3,
          "LossPerKm1300": 0.7,
          "LossPerKm1310": 0.7,
          "LossPerKm1550": 0.7,
          "Length": 0
        },
        {
          "CableType": "Singlemode 9",
          "ModalBWMin": 0,
          "ModalBWMax": 0,
          "AdapterLoss": 0.2,
          "SpliceLoss": 0.5,
          "FixedLoss850": 10.0,
          "FixedLoss1300": 10.0,
          "FixedLoss1310": 1.8,
          "FixedLoss1550": 1.8,
          "LossPerKm850": 0.7,
          "LossPerKm1300": 0.7,
          "LossPerKm1310": 0.7,
          "LossPerKm1550": 10.0,
          "Length": 0
        }
      ]
    },
		{
      "Name": "PG50-1",
      "CableTypeSpecList": [
        {
          "CableType": "Multimode 50",
          "ModalBWMin": 0,
          "ModalBWMax": 700,
          "AdapterLoss": 0.3,
          "SpliceLoss": 0.5,
          "FixedLoss850": 2.1,
          "FixedLoss1300": 10.0,
          "FixedLoss1310": 10.0,
          "FixedLoss1550": 10.0,
          "LossPerKm850": 3.0,
          "LossPerKm1300": 1.0,
          "LossPerKm1310": 1.0,
          "LossPerKm1550": 1.0,
          "Length": 0
				}
      ]
    }
	]
}
*/
