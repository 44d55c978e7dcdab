/*
 * Holds one flat record of string values, each kept in a private field and reached only through a
 * public property. Each getter returns its field as is, and each setter overwrites it, with no
 * parsing, trimming, validation or change notification. The members share no logic and call
 * nothing, so they can be read and written in any order. The only state is the set of fields on
 * each instance. A new instance has every field null until a caller assigns it, and a value read
 * back is exactly the last one assigned, including null or an empty string.
 */
namespace TMS.Core.DataService
{
    /// <summary>
    /// Has only the implicit parameterless constructor and no methods of its own, so Equals and ==
    /// compare references: two instances holding identical values are not equal, and copying one
    /// means assigning every property in turn.
    /// </summary>
    public  class IData_XCI_CheLiang
    {
        /// <summary>
        /// Every member below repeats this pattern: a private field in lower case paired with a
        /// public property of the same letters in upper case. A new member should follow the same
        /// form so it behaves like the rest.
        /// </summary>
        private string suoshuzhan;
        /// <summary>
        /// Null is accepted and stored unchanged, and the getter never substitutes an empty string.
        /// Code that formats, concatenates or compares the value must handle null itself.
        /// </summary>
        public string SUOSHUZHAN
        {
            get { return suoshuzhan; }
            set { suoshuzhan = value; }
        }       

        private string xukezhenghao;
        public string XUKEZHENGHAO
        {
            get { return xukezhenghao; }
            set { xukezhenghao = value; }
        }       

        /// <summary>
        /// YEHUMC and YEHUBH further down are separate fields, and nothing here checks that they
        /// were set together or that they agree.
        /// </summary>
        private string yehumc;
        public string YEHUMC
        {
            get { return yehumc; }
            set { yehumc = value; }
        }     

        private string cheliangsynd;
        public string CHELIANGSYND
        {
            get { return cheliangsynd; }
            set { cheliangsynd = value; }
        }       

        private string cheliangqssj;
        public string CHELIANGQSSJ
        {
            get { return cheliangqssj; }
            set { cheliangqssj = value; }
        }  

        private string cheliangjqzffy;
        public string CHELIANGJQZFFY
        {
            get { return cheliangjqzffy; }
            set { cheliangjqzffy = value; }
        }       

        private string cheliangyyxl;
        public string CHELIANGYYXL
        {
            get { return cheliangyyxl; }
            set { cheliangyyxl = value; }
        }  

        private string jijiaqh;
        public string JIJIAQH
        {
            get { return jijiaqh; }
            set { jijiaqh = value; }
        }

        /// <summary>
        /// JIASHIY1 and JIASHIY2 are independent. Setting one leaves the other untouched, and no
        /// rule keeps them distinct, ordered or both filled.
        /// </summary>
        private string jiashiy1;
        public string JIASHIY1
        {
            get { return jiashiy1; }
            set { jiashiy1 = value; }
        }

        private string jiashiy2;
        public string JIASHIY2
        {
            get { return jiashiy2; }
            set { jiashiy2 = value; }
        }

        private string weixianclgtjcsj;
        public string WEIXIANCLGTJCSJ
        {
            get { return weixianclgtjcsj; }
            set { weixianclgtjcsj = value; }
        }

        /// <summary>
        /// CHENGWURY1 and CHENGWURY2 are independent in the same way: either, both or neither may
        /// be null.
        /// </summary>
        private string chengwury1;
        public string CHENGWURY1
        {
            get { return chengwury1; }
            set { chengwury1 = value; }
        }

        private string chengwury2;
        public string CHENGWURY2
        {
            get { return chengwury2; }
            set { chengwury2 = value; }
        }

        private string cheliangjfzssj;
        public string CHELIANGJFZSSJ
        {
            get { return cheliangjfzssj; }
            set { cheliangjfzssj = value; }
        }       

        /// <summary>
        /// SYSJIGOUBH, SYSGANGWEIBH and SYSRENYUANBH are not filled from any session or context by
        /// this class. They stay null unless a caller assigns them.
        /// </summary>
        private string sysjigoubh;
        public string SYSJIGOUBH
        {
            get { return sysjigoubh; }
            set { sysjigoubh = value; }
        } 
     
        private string sysgangweibh;
        public string SYSGANGWEIBH
        {
            get { return sysgangweibh; }
            set { sysgangweibh = value; }
        } 
    
        private string sysrenyuanbh;
        public string SYSRENYUANBH
        {
            get { return sysrenyuanbh; }
            set { sysrenyuanbh = value; }
        }     

        /// <summary>
        /// SYSTEMDATE is a plain string and is never read from the clock here. A string comparison
        /// orders two such values by characters, which follows time only when every value was
        /// written in the same fixed-width layout.
        /// </summary>
        private string systemdate;
        public string SYSTEMDATE
        {
            get { return systemdate; }
            set { systemdate = value; }
        }        

        /// <summary>
        /// BIANHAO carries no uniqueness rule, so two instances may hold the same value without any
        /// error.
        /// </summary>
        private string bianhao;
        public string BIANHAO
        {
            get { return bianhao; }
            set { bianhao = value; }
        }         

        private string chepaihm;
        public string CHEPAIHM
        {
            get { return chepaihm; }
            set { chepaihm = value; }
        }       

        private string gpsyunyinggs;
        public string GPSYUNYINGGS
        {
            get { return gpsyunyinggs; }
            set { gpsyunyinggs = value; }
        }       

        private string fadongjh;
        public string FADONGJH
        {
            get { return fadongjh; }
            set { fadongjh = value; }
        }      

        private string jingyinglx;
        public string JINGYINGLX
        {
            get { return jingyinglx; }
            set { jingyinglx = value; }
        }         

        private string cheliangdlyszh;
        public string CHELIANGDLYSZH
        {
            get { return cheliangdlyszh; }
            set { cheliangdlyszh = value; }
        }         

        /// <summary>
        /// Numeric-looking members such as this one are still strings. If a caller parses one,
        /// int.Parse throws on null or non-digit text, so TryParse or a null check is needed before
        /// doing arithmetic.
        /// </summary>
        private string zuoweis;
        public string ZUOWEIS
        {
            get { return zuoweis; }
            set { zuoweis = value; }
        }        

        private string cheliangzt;
        public string CHELIANGZT
        {
            get { return cheliangzt; }
            set { cheliangzt = value; }
        }        

        private string shifuwp;
        public string SHIFUWP
        {
            get { return shifuwp; }
            set { shifuwp = value; }
        }       

        /// <summary>
        /// See YEHUMC above: assigning YEHUBH does not update it, and the reverse is also true.
        /// </summary>
        private string yehubh;
        public string YEHUBH
        {
            get { return yehubh; }
            set { yehubh = value; }
        }         

        private string chechang;
        public string CHECHANG
        {
            get { return chechang; }
            set { chechang = value; }
        }          

        private string goucherq;
        public string GOUCHERQ
        {
            get { return goucherq; }
            set { goucherq = value; }
        }       

        private string cheliangys;
        public string CHELIANGYS
        {
            get { return cheliangys; }
            set { cheliangys = value; }
        }         

        private string nianshenzt;
        public string NIANSHENZT
        {
            get { return nianshenzt; }
            set { nianshenzt = value; }
        }        

        /// <summary>
        /// CHANGPAIXH and CHANGPAIXINGHAO further down are two separate fields. Writing one does
        /// not copy the value into the other.
        /// </summary>
        private string changpaixh;
        public string CHANGPAIXH
        {
            get { return changpaixh; }
            set { changpaixh = value; }
        }         

        /// <summary>
        /// BEIZHU is separate from BEIZHU1 through BEIZHU5 declared later, and none of them is
        /// derived from the others.
        /// </summary>
        private string beizhu;
        public string BEIZHU
        {
            get { return beizhu; }
            set { beizhu = value; }
        }         

        private string ranliaolx;
        public string RANLIAOLX
        {
            get { return ranliaolx; }
            set { ranliaolx = value; }
        }        

        private string jingyingfw;
        public string JINGYINGFW
        {
            get { return jingyingfw; }
            set { jingyingfw = value; }
        }        

        private string chepaiys;
        public string CHEPAIYS
        {
            get { return chepaiys; }
            set { chepaiys = value; }
        }        

        private string gpschezhaizgxh;
        public string GPSCHEZHAIZGXH
        {
            get { return gpschezhaizgxh; }
            set { gpschezhaizgxh = value; }
        }    

        private string cheliangzp;
        public string CHELIANGZP
        {
            get { return cheliangzp; }
            set { cheliangzp = value; }
        }        

        private string xingzhengqhbh;
        public string XINGZHENGQHBH
        {
            get { return xingzhengqhbh; }
            set { xingzhengqhbh = value; }
        }      

        private string weituodw;
        public string WEITUODW
        {
            get { return weituodw; }
            set { weituodw = value; }
        }        

        /// <summary>
        /// No member relates KAISHIRQ to any other date-like field. Any ordering between them is up
        /// to the callers that assign them.
        /// </summary>
        private string kaishirq;
        public string KAISHIRQ
        {
            get { return kaishirq; }
            set { kaishirq = value; }
        }        

        private string chejiah;
        public string CHEJIAH
        {
            get { return chejiah; }
            set { chejiah = value; }
        }       

        private string huochelx;
        public string HUOCHELX
        {
            get { return huochelx; }
            set { huochelx = value; }
        }         

        private string chekuan;
        public string CHEKUAN
        {
            get { return chekuan; }
            set { chekuan = value; }
        }         

        private string cheliangdj;
        public string CHELIANGDJ
        {
            get { return cheliangdj; }
            set { cheliangdj = value; }
        }        

        private string huochelb;
        public string HUOCHELB
        {
            get { return huochelb; }
            set { huochelb = value; }
        }        

        private string shifouwtgl;
        public string SHIFOUWTGL
        {
            get { return shifouwtgl; }
            set { shifouwtgl = value; }
        }     

        private string canyingsj;
        public string CANYINGSJ
        {
            get { return canyingsj; }
            set { canyingsj = value; }
        }       

        private string chuchangrq;
        public string CHUCHANGRQ
        {
            get { return chuchangrq; }
            set { chuchangrq = value; }
        }        

        private string danganbh;
        public string DANGANBH
        {
            get { return danganbh; }
            set { danganbh = value; }
        }        

        /// <summary>
        /// YOUWUGPS is not checked against the GPS-prefixed members. The class lets it say anything
        /// while GPSZT, GPSAZRQ or GPSJZRQ hold values, or the reverse.
        /// </summary>
        private string youwugps;
        public string YOUWUGPS
        {
            get { return youwugps; }
            set { youwugps = value; }
        }       

        /// <summary>
        /// YUNGUANJGBH and YUNGUANJGMC are stored independently, with no lookup or check tying one
        /// to the other.
        /// </summary>
        private string yunguanjgbh;
        public string YUNGUANJGBH
        {
            get { return yunguanjgbh; }
            set { yunguanjgbh = value; }
        }   

        private string cheliangjsdj;
        public string CHELIANGJSDJ
        {
            get { return cheliangjsdj; }
            set { cheliangjsdj = value; }
        }    

        /// <summary>
        /// YOUXIAOJZRQ and YOUXIAOQSRQ are not compared here. A pair whose values are reversed or
        /// empty is kept as assigned.
        /// </summary>
        private string youxiaojzrq;
        public string YOUXIAOJZRQ
        {
            get { return youxiaojzrq; }
            set { youxiaojzrq = value; }
        }        

        private string hedingdw;
        public string HEDINGDW
        {
            get { return hedingdw; }
            set { hedingdw = value; }
        }         

        private string youxiaoqsrq;
        public string YOUXIAOQSRQ
        {
            get { return youxiaoqsrq; }
            set { youxiaoqsrq = value; }
        }        

        private string cheliangejwhsj;
        public string CHELIANGEJWHSJ
        {
            get { return cheliangejwhsj; }
            set { cheliangejwhsj = value; }
        }     

        private string fazhengrq;
        public string FAZHENGRQ
        {
            get { return fazhengrq; }
            set { fazhengrq = value; }
        }       

        /// <summary>
        /// Independent of CHANGPAIXH above, so the two can hold different text for the same
        /// instance.
        /// </summary>
        private string changpaixinghao;
        public string CHANGPAIXINGHAO
        {
            get { return changpaixinghao; }
            set { changpaixinghao = value; }
        }   

        private string chegao;
        public string CHEGAO
        {
            get { return chegao; }
            set { chegao = value; }
        }        

        private string chexing;
        public string CHEXING
        {
            get { return chexing; }
            set { chexing = value; }
        }        

        private string yunyingxlbh;
        public string YUNYINGXLBH
        {
            get { return yunyingxlbh; }
            set { yunyingxlbh = value; }
        }       

        private string suoshujg;
        public string SUOSHUJG
        {
            get { return suoshujg; }
            set { suoshujg = value; }
        }        

        private string gouchejg;
        public string GOUCHEJG
        {
            get { return gouchejg; }
            set { gouchejg = value; }
        }        

        private string banzhenglb;
        public string BANZHENGLB
        {
            get { return banzhenglb; }
            set { banzhenglb = value; }
        }       

        private string zhuangtaiksrq;
        public string ZHUANGTAIKSRQ
        {
            get { return zhuangtaiksrq; }
            set { zhuangtaiksrq = value; }
        }        

        private string yehulb;
        public string YEHULB
        {
            get { return yehulb; }
            set { yehulb = value; }
        }         

        private string yunguanjgmc;
        public string YUNGUANJGMC
        {
            get { return yunguanjgmc; }
            set { yunguanjgmc = value; }
        }     

        private string chelianglb;
        public string CHELIANGLB
        {
            get { return chelianglb; }
            set { chelianglb = value; }
        }        

        private string xianluph;
        public string XIANLUPH
        {
            get { return xianluph; }
            set { xianluph = value; }
        }        

        private string shifoukt;
        public string SHIFOUKT
        {
            get { return shifoukt; }
            set { shifoukt = value; }
        }        

        /// <summary>
        /// BIANGENGJL and BIANGENZT are separate fields, and changing one never resets the other.
        /// </summary>
        private string biangengjl;
        public string BIANGENGJL
        {
            get { return biangengjl; }
            set { biangengjl = value; }
        }      

        /// <summary>
        /// BIAOZHIP and BIAOZHIPH are distinct members despite the shared letters. Reading one
        /// never returns the value of the other.
        /// </summary>
        private string biaozhip;
        public string BIAOZHIP
        {
            get { return biaozhip; }
            set { biaozhip = value; }
        }        

        private string baofeisj;
        public string BAOFEISJ
        {
            get { return baofeisj; }
            set { baofeisj = value; }
        }       

        private string baofeiyy;
        public string BAOFEIYY
        {
            get { return baofeiyy; }
            set { baofeiyy = value; }
        }        

        private string jingyinglb;
        public string JINGYINGLB
        {
            get { return jingyinglb; }
            set { jingyinglb = value; }
        }       

        private string danchexh;
        public string DANCHEXH
        {
            get { return danchexh; }
            set { danchexh = value; }
        }         

        /// <summary>
        /// ZUIHOUYCNSNF, ZUIHOUYCNSSFTG and ZUIHOUYCNSRQ are set one by one. The class does not
        /// require them to be filled together.
        /// </summary>
        private string zuihouycnsnf;
        public string ZUIHOUYCNSNF
        {
            get { return zuihouycnsnf; }
            set { zuihouycnsnf = value; }
        }      

        private string zuihouycnssftg;
        public string ZUIHOUYCNSSFTG
        {
            get { return zuihouycnssftg; }
            set { zuihouycnssftg = value; }
        }        

        private string zuihouycnsrq;
        public string ZUIHOUYCNSRQ
        {
            get { return zuihouycnsrq; }
            set { zuihouycnsrq = value; }
        }        

        private string chengyunhwmc;
        public string CHENGYUNHWMC
        {
            get { return chengyunhwmc; }
            set { chengyunhwmc = value; }
        }         

        private string biangenzt;
        public string BIANGENZT
        {
            get { return biangenzt; }
            set { biangenzt = value; }
        }        

        private string nianshensj;
        public string NIANSHENSJ
        {
            get { return nianshensj; }
            set { nianshensj = value; }
        }       

        private string cheji;
        public string CHEJI
        {
            get { return cheji; }
            set { cheji = value; }
        }         

        private string chezhu;
        public string CHEZHU
        {
            get { return chezhu; }
            set { chezhu = value; }
        }         

        private string gantixcjcsj;
        public string GANTIXCJCSJ
        {
            get { return gantixcjcsj; }
            set { gantixcjcsj = value; }
        }     

        private string chelianglx;
        public string CHELIANGLX
        {
            get { return chelianglx; }
            set { chelianglx = value; }
        }        

        /// <summary>
        /// XIANLUYXRQ and XIANLUYXJZRQ are not checked against each other, so any combination,
        /// including one null, is accepted.
        /// </summary>
        private string xianluyxrq;
        public string XIANLUYXRQ
        {
            get { return xianluyxrq; }
            set { xianluyxrq = value; }
        }       

        private string xianluyxjzrq;
        public string XIANLUYXJZRQ
        {
            get { return xianluyxjzrq; }
            set { xianluyxjzrq = value; }
        }       

        /// <summary>
        /// FUKAH and YFUKAHAO are separate fields. Assigning FUKAH does not move its old value into
        /// YFUKAHAO.
        /// </summary>
        private string fukah;
        public string FUKAH
        {
            get { return fukah; }
            set { fukah = value; }
        }       

        private string erjiwhlb;
        public string ERJIWHLB
        {
            get { return erjiwhlb; }
            set { erjiwhlb = value; }
        }         

        private string cheliangnsjg;
        public string CHELIANGNSJG
        {
            get { return cheliangnsjg; }
            set { cheliangnsjg = value; }
        }       

        private string tingkaozd;
        public string TINGKAOZD
        {
            get { return tingkaozd; }
            set { tingkaozd = value; }
        }         

        private string rifabc;
        public string RIFABC
        {
            get { return rifabc; }
            set { rifabc = value; }
        }         

        private string banxianlx;
        public string BANXIANLX
        {
            get { return banxianlx; }
            set { banxianlx = value; }
        }        

        private string banchelb;
        public string BANCHELB
        {
            get { return banchelb; }
            set { banchelb = value; }
        }         

        private string biaozhiph;
        public string BIAOZHIPH
        {
            get { return biaozhiph; }
            set { biaozhiph = value; }
        }        

        private string jiaofeibh;
        public string JIAOFEIBH
        {
            get { return jiaofeibh; }
            set { jiaofeibh = value; }
        }       

        private string nianshenbh;
        public string NIANSHENBH
        {
            get { return nianshenbh; }
            set { nianshenbh = value; }
        }        

        private string xingnengjxbh;
        public string XINGNENGJXBH
        {
            get { return xingnengjxbh; }
            set { xingnengjxbh = value; }
        }     

        private string toubaobh;
        public string TOUBAOBH
        {
            get { return toubaobh; }
            set { toubaobh = value; }
        }        

        private string erweibh;
        public string ERWEIBH
        {
            get { return erweibh; }
            set { erweibh = value; }
        }         

        private string cheliangzgbbcs;
        public string CHELIANGZGBBCS
        {
            get { return cheliangzgbbcs; }
            set { cheliangzgbbcs = value; }
        } 

        /// <summary>
        /// JIAOFEIJE, like TOUBAOJE and GOUCHEJG, is held as text. Any parsing, its culture and its
        /// rounding are chosen by the caller, not by this class.
        /// </summary>
        private string jiaofeije;
        public string JIAOFEIJE
        {
            get { return jiaofeije; }
            set { jiaofeije = value; }
        }      

        private string jiaofeisj;
        public string JIAOFEISJ
        {
            get { return jiaofeisj; }
            set { jiaofeisj = value; }
        }       

        /// <summary>
        /// JIAOFEIKSSJ, JIAOFEIZZSJ and JIAOFEISJ are independent. No rule here relates them, and
        /// each returns whatever was last assigned.
        /// </summary>
        private string jiaofeikssj;
        public string JIAOFEIKSSJ
        {
            get { return jiaofeikssj; }
            set { jiaofeikssj = value; }
        }      

        private string jiaofeizzsj;
        public string JIAOFEIZZSJ
        {
            get { return jiaofeizzsj; }
            set { jiaofeizzsj = value; }
        }        

        private string jiaofeiffy;
        public string JIAOFEIFFY
        {
            get { return jiaofeiffy; }
            set { jiaofeiffy = value; }
        }        

        private string xingnengjcdw;
        public string XINGNENGJCDW
        {
            get { return xingnengjcdw; }
            set { xingnengjcdw = value; }
        }       

        private string xingnjcjgdh;
        public string XINGNJCJGDH
        {
            get { return xingnjcjgdh; }
            set { xingnjcjgdh = value; }
        }       

        private string xingnengjcrq;
        public string XINGNENGJCRQ
        {
            get { return xingnengjcrq; }
            set { xingnengjcrq = value; }
        }        

        private string erjiwhdh;
        public string ERJIWHDH
        {
            get { return erjiwhdh; }
            set { erjiwhdh = value; }
        }      

        private string erjiwhdw;
        public string ERJIWHDW
        {
            get { return erjiwhdw; }
            set { erjiwhdw = value; }
        }        

        private string shenyanfyjn;
        public string SHENYANFYJN
        {
            get { return shenyanfyjn; }
            set { shenyanfyjn = value; }
        }      

        private string shenyanjbr;
        public string SHENYANJBR
        {
            get { return shenyanjbr; }
            set { shenyanjbr = value; }
        }       

        private string shenyanyszyxx;
        public string SHENYANYSZYXX
        {
            get { return shenyanyszyxx; }
            set { shenyanyszyxx = value; }
        }      

        /// <summary>
        /// TOUBAOJE is stored as a string. A value such as "1,000.50" reads back exactly as written
        /// and is never normalized.
        /// </summary>
        private string toubaoje;
        public string TOUBAOJE
        {
            get { return toubaoje; }
            set { toubaoje = value; }
        }         

        private string toubaogsmc;
        public string TOUBAOGSMC
        {
            get { return toubaogsmc; }
            set { toubaogsmc = value; }
        }       

        private string jungongjydh;
        public string JUNGONGJYDH
        {
            get { return jungongjydh; }
            set { jungongjydh = value; }
        }         

        /// <summary>
        /// CHELIANGTBJZSJ and CHELIANGTBQSSJ have no relation between them enforced here.
        /// </summary>
        private string cheliangtbjzsj;
        public string CHELIANGTBJZSJ
        {
            get { return cheliangtbjzsj; }
            set { cheliangtbjzsj = value; }
        }  

        private string cheliangtbqssj;
        public string CHELIANGTBQSSJ
        {
            get { return cheliangtbqssj; }
            set { cheliangtbqssj = value; }
        }  

        /// <summary>
        /// BEIZHU4 appears before BEIZHU3, BEIZHU2 and BEIZHU1, and BEIZHU5 comes later.
        /// Declaration order has no effect on access by property name, and all five are
        /// independent.
        /// </summary>
        private string beizhu4;
        public string BEIZHU4
        {
            get { return beizhu4; }
            set { beizhu4 = value; }
        }         

        private string beizhu3;
        public string BEIZHU3
        {
            get { return beizhu3; }
            set { beizhu3 = value; }
        }       

        private string beizhu2;
        public string BEIZHU2
        {
            get { return beizhu2; }
            set { beizhu2 = value; }
        }        

        private string beizhu1;
        public string BEIZHU1
        {
            get { return beizhu1; }
            set { beizhu1 = value; }
        }         

        /// <summary>
        /// FLAG is a string rather than a bool, so any text, including null or an empty string, is
        /// accepted. Callers must agree among themselves on which values they compare against.
        /// </summary>
        private string flag;
        public string FLAG
        {
            get { return flag; }
            set { flag = value; }
        }        

        private string shenhesj;
        public string SHENHESJ
        {
            get { return shenhesj; }
            set { shenhesj = value; }
        }       

        private string beizhu5;
        public string BEIZHU5
        {
            get { return beizhu5; }
            set { beizhu5 = value; }
        }

        /// <summary>
        /// SUODINGZT and JIESUOSJ further down are stored independently. The class neither clears
        /// nor sets one when the other changes.
        /// </summary>
        private string suodingzt;
        public string SUODINGZT
        {
            get { return suodingzt; }
            set { suodingzt = value; }
        }        

        private string huanzhenglx;
        public string HUANZHENGLX
        {
            get { return huanzhenglx; }
            set { huanzhenglx = value; }
        }       

        private string yidonglx;
        public string YIDONGLX
        {
            get { return yidonglx; }
            set { yidonglx = value; }
        }        

        /// <summary>
        /// SHENHER, SHENHERBH, SHENHEJGBH and SHENHEJG are four separate fields with no check that
        /// they belong to the same entry.
        /// </summary>
        private string shenher;
        public string SHENHER
        {
            get { return shenher; }
            set { shenher = value; }
        }      

        private string shenherbh;
        public string SHENHERBH
        {
            get { return shenherbh; }
            set { shenherbh = value; }
        }       

        private string shenhejgbh;
        public string SHENHEJGBH
        {
            get { return shenhejgbh; }
            set { shenhejgbh = value; }
        }        

        private string shenhejg;
        public string SHENHEJG
        {
            get { return shenhejg; }
            set { shenhejg = value; }
        }       

        private string zhuxiaorq;
        public string ZHUXIAORQ
        {
            get { return zhuxiaorq; }
            set { zhuxiaorq = value; }
        }        

        private string jiesuosj;
        public string JIESUOSJ
        {
            get { return jiesuosj; }
            set { jiesuosj = value; }
        }       

        private string huanzhengrq;
        public string HUANZHENGRQ
        {
            get { return huanzhengrq; }
            set { huanzhengrq = value; }
        }      

        private string gspsfjg;
        public string GSPSFJG
        {
            get { return gspsfjg; }
            set { gspsfjg = value; }
        }          

        /// <summary>
        /// GPSZT, GPSAZRQ and GPSJZRQ can each be null on their own, and nothing here keeps them in
        /// step.
        /// </summary>
        private string gpszt;
        public string GPSZT
        {
            get { return gpszt; }
            set { gpszt = value; }
        }          

        private string gpsazrq;
        public string GPSAZRQ
        {
            get { return gpsazrq; }
            set { gpsazrq = value; }
        }        

        private string gpsjzrq;
        public string GPSJZRQ
        {
            get { return gpsjzrq; }
            set { gpsjzrq = value; }
        }         

        private string zhengbeizl;
        public string ZHENGBEIZL
        {
            get { return zhengbeizl; }
            set { zhengbeizl = value; }
        }       

        /// <summary>
        /// ZHENGBEIZL and ZONGZHONGL are both stored as text. Nothing is computed from or checked
        /// between them.
        /// </summary>
        private string zongzhongl;
        public string ZONGZHONGL
        {
            get { return zongzhongl; }
            set { zongzhongl = value; }
        }       

        private string zhongduanbh;
        public string ZHONGDUANBH
        {
            get { return zhongduanbh; }
            set { zhongduanbh = value; }
        }       

        private string yfukahao;
        public string YFUKAHAO
        {
            get { return yfukahao; }
            set { yfukahao = value; }
        }        

        /// <summary>
        /// YANXUJYSPSJ and YANXUJYJZRQ are independent, and neither is filled when the other is
        /// set.
        /// </summary>
        private string yanxujyspsj;
        public string YANXUJYSPSJ
        {
            get { return yanxujyspsj; }
            set { yanxujyspsj = value; }
        }        

        private string yanxujyjzrq;
        public string YANXUJYJZRQ
        {
            get { return yanxujyjzrq; }
            set { yanxujyjzrq = value; }
        }     

        private string jingyingjzrq;
        public string JINGYINGJZRQ
        {
            get { return jingyingjzrq; }
            set { jingyingjzrq = value; }
        }      

        /// <summary>
        /// ZHONGDIANZM, QIDIANZM and TUJINGD are separate fields. No shape or relation between them
        /// is checked.
        /// </summary>
        private string zhongdianzm;
        public string ZHONGDIANZM
        {
            get { return zhongdianzm; }
            set { zhongdianzm = value; }
        }        

        private string qidianzm;
        public string QIDIANZM
        {
            get { return qidianzm; }
            set { qidianzm = value; }
        }      

        /// <summary>
        /// ZHONGSHENJG, ZHONGSHENSJ and ZHONGSHENXX are assigned one by one, so a partial set is
        /// possible.
        /// </summary>
        private string zhongshenjg;
        public string ZHONGSHENJG
        {
            get { return zhongshenjg; }
            set { zhongshenjg = value; }
        }        

        private string zhongshensj;
        public string ZHONGSHENSJ
        {
            get { return zhongshensj; }
            set { zhongshensj = value; }
        }      

        private string tujingd;
        public string TUJINGD
        {
            get { return tujingd; }
            set { tujingd = value; }
        }         

        private string zhongshenxx;
        public string ZHONGSHENXX
        {
            get { return zhongshenxx; }
            set { zhongshenxx = value; }
        }      

        /// <summary>
        /// RECORDDATE is independent of SYSTEMDATE. Neither is filled automatically, and both stay
        /// null until assigned.
        /// </summary>
        private string recorddate;
        public string RECORDDATE
        {
            get { return recorddate; }
            set { recorddate = value; }
        }         
    }
}
