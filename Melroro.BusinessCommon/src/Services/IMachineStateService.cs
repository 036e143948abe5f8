using System;
using Melroro.Framework;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// The lifecycle runs through RightExaminee, Start, End, Submit and UndoSubmit.
    /// MachineStateChange, Submitting and UndoSubmitting are the documented hooks for those
    /// changes. UploadState pushes the current state to the server. Callers that need a given state
    /// can test it first with IsRightState.
    /// </summary>
    public interface IMachineStateService
    {
        /// <summary>
        /// 读取机器状态文件
        /// </summary>
        void Load();

        /// <summary>
        /// 校验考生信息成功/点击上一步
        /// </summary>
        void RightExaminee();

        /// <summary>
        /// 开始考试
        /// </summary>
        void Start();

        /// <summary>
        /// 结束考试
        /// </summary>
        void End();

        /// <summary>
        /// 提交
        /// </summary>
        void Submit();

        /// <summary>
        /// 撤销提交
        /// </summary>
        void UndoSubmit(int adjustTime);

        /// <summary>
        /// 重新登录
        /// </summary>
        void Relogin();

        /// <summary>
        /// 获取机器信息
        /// </summary>
        /// <returns></returns>
        MSMachine GetMachine();

        /// <summary>
        /// 更新机器信息
        /// </summary>
        /// <param name="machineId"></param>
        void UpdateMachineId(String machineId);

        /// <summary>
        /// 更新考试口令
        /// </summary>
        /// <param name="examPwd"></param>
        void UpdateExamPwd(String examPwd);

        /// <summary>
        /// Sets round, examinee, IP and machine ID in one call, unlike UpdateMachineId, which sets
        /// only the ID.
        /// </summary>
        void UpdateMachine(String roundId, String examineeId, String ip, String machineId);

        /// <summary>
        /// 获取是否具有入场口令
        /// </summary>
        /// <returns></returns>
        bool IsHavingRightTestPwd();


        /// <summary>
        /// 获取当前机器是否是启动Client后的初始状态
        /// </summary>
        /// <returns></returns>
        bool IsBeforeLoad();


        /// <summary>
        /// 判断机器是否是想要的状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        bool IsRightState(StateCodeEnum state);

        /// <summary>
        /// 机器状态变化
        /// </summary>
        event EventHandler MachineStateChange;

        /// <summary>
        /// 提交事件
        /// </summary>
        event EventHandler Submitting;

        /// <summary>
        /// 撤销提交事件
        /// </summary>
        event EventHandler UndoSubmitting;

        /// <summary>
        /// 初始化机器状态
        /// </summary>
        void InitMachineState();

        /// <summary>
        /// 向服务端上传当前客户端机器状态
        /// </summary>
        void UploadState();
    }
}
