/*
 * Holds one test summary as a flat record of public settable properties, filled in one step by its
 * constructor.
 */
using Newtonsoft.Json;
using System;

namespace TesterArroyo
{
    public class ArroyoSum
    {
        public string project {get;set;}
        public string site {get;set;}
        public string id {get;set;}
        public int type {get;set;}
        public int status {get;set;}
        public DateTime timet {get;set;}
        public Double lengthM {get;set;}
        public string fileName {get;set;}
        public Int64 fileSize {get;set;}
        public Int64 key {get;set;}
    
   
        public string Testtype {get;set;}
        public string uuid {get;set;}
        /// <summary>
        /// The constructor does not set this one, so it stays null until assigned.
        /// </summary>
        public string testerType {get;set;}
        /// <summary>
        /// Arguments are copied in order into the matching properties with no checks, so nulls or
        /// negative sizes are stored as given.
        /// </summary>
        public ArroyoSum(string proj, string _site , string _id, int _type, int stat, DateTime tt, Double lenM, string fName, Int64 fSize,  Int64 _key, string _Testtype, string _uuid) 
    {
        project = proj;
        site = _site;
        id= _id;
        type = _type;
        status = stat;
        timet = tt;
        lengthM = lenM;
        fileName = fName;
        fileSize = fSize;
        key = _key;
        Testtype = _Testtype;
        uuid = _uuid;
    }
    }
}
