using System;

namespace Us.Entity
{
    /// <summary>
    /// 用户授权表实体类
    /// </summary>
    [Serializable]
    public class UserLicInfo1
    {

        /// <summary>
        /// 系统授权IP
        /// </summary>
        public string WebIP;
        /// <summary>
        /// 系统授权MAC地址
        /// </summary>
        public string WebMac;
        /// <summary>
        /// 系统授权有效URL
        /// </summary>
        public string WebUrl;
        /// <summary>
        /// 系统授权端口 
        /// </summary>
        public string WebPort;
        /// <summary>
        /// 系统安装日期
        /// </summary>
        public string WebRegdate;
        /// <summary>
        /// 系统授权截至日期 
        /// </summary>
        public string WebEnddate;
        /// <summary>
        /// 系统授权类型
        /// </summary>
        public string WebRegtype;
        /// <summary>
        /// 系统在线人数
        /// </summary>
        public string WebOnline;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string WebName;
        /// <summary>
        /// 系统授权用户
        /// </summary>
        public string WebUserName;
        /// <summary>
        /// 系统授权电话
        /// </summary>
        public string WebTel;
        /// <summary>
        /// 程序集版本
        /// </summary>
        public string WebAssemblyVersion;
        /// <summary>
        /// 系统授权对应模块 
        /// </summary>
        public string WebModelLic;


    }
    /// <summary>
    /// Same licence record as UserLicInfo1, with an import note, a software name and an entry date
    /// added, and WebUnitName in place of WebName, with no WebUserName. Every value is a plain
    /// string public field, including the dates and the online count, so nothing here parses or
    /// checks it. Binary serialization keys on field names, so renaming one breaks instances
    /// already stored.
    /// </summary>
    [Serializable]
    public class UserLicInfo
    {
        /// <summary>
        /// 导入备注
        /// </summary>
        public string WebImpNote;
        /// <summary>
        /// 系统授权IP
        /// </summary>
        public string WebIP;
        /// <summary>
        /// 系统授权MAC地址
        /// </summary>
        public string WebMac;
        /// <summary>
        /// 系统授权有效URL
        /// </summary>
        public string WebUrl;
        /// <summary>
        /// 系统授权端口 
        /// </summary>
        public string WebPort;
        /// <summary>
        /// 系统安装日期
        /// </summary>
        public string WebRegdate;
        /// <summary>
        /// 系统授权截至日期 
        /// </summary>
        public string WebEnddate;
        /// <summary>
        /// 系统授权类型
        /// </summary>
        public string WebRegtype;
        /// <summary>
        /// 系统在线人数
        /// </summary>
        public string WebOnline;
        /// <summary>
        /// 软件名称
        /// </summary>
        public string WebSoftName;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string WebUnitName;
        /// <summary>
        /// 系统授权电话
        /// </summary>
        public string WebTel;
        /// <summary>
        /// 程序集版本
        /// </summary>
        public string WebAssemblyVersion;
        /// <summary>
        /// 系统授权对应模块 
        /// </summary>
        public string WebModelLic;
        /// <summary>
        /// 录入日期
        /// </summary>
        public string WebCreateDate;


    }
    /// <summary>
    /// Declares no members, so an instance carries no data and serializes to an empty object.
    /// </summary>
    [Serializable]
    public class Entity2011
    {
        public Entity2011()
        {

        }
    }
}
