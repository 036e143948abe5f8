/*
 * Sets or clears the room id on the shared exam config file object and writes that object back
 * with FileManager after each change, so the stored file follows the in-memory value.
 */
using System;
using Melroro.ExamClient.Services;
using Melroro.Framework;
using Melroro.Common.Util.Files;
using Melroro.ExamClient.Global;
using Melroro.Common.Exceptions;

namespace Melroro.ExamClient.Services.Imp
{
    public class ExamConfigService : LocalService, IExamConfigService
    {
        public void UpdateRoomId(String roomId)
        {
            // Null and empty both count as missing and throw; clearing goes through DeleteRoomId,
            // which stores an empty string.
            if (String.IsNullOrEmpty(roomId))
            {
                throw new BusinessException("试室号为空，不能更新！");
            }
            ExamClientFile.ExamConfigFile.RoomId = roomId;
            FileManager.Write(ExamClientFile.ExamConfigFile);
        }

        public void DeleteRoomId()
        {
            ExamClientFile.ExamConfigFile.RoomId = "";
            FileManager.Write(ExamClientFile.ExamConfigFile);
        }
    }
}
