using UnityEngine;

public class TelvaliaSDK : MonoBehaviour {
    public  void  SetGyroControllerAble(bool isable)
    {
    }
    /// <summary>
    /// 重新设置陀螺仪
    /// </summary>
    public  void ResetGyroController()
    {
        GetGyroController().Reset();
    }
    /// <summary>
    /// 获得陀螺仪组件
    /// </summary>
    /// <returns>The gyro controller.</returns>
    public  GyroController GetGyroController()
    {
        return this.gameObject.GetComponent<GyroController>();
    }
}
