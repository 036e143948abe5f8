/*
 * Contract for updating or deleting a room id.
 */
namespace Melroro.ExamClient.Services
{
    public interface IExamConfigService
    {
        void UpdateRoomId(string roomId);
        void DeleteRoomId();
    }
}
