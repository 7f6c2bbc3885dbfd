/*
 * Declares stage records: insert by name, delete by integer id, and list all as Stage objects.
 */
using SelreLin.Model.DataContext;
using System.Collections.Generic;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 场地管理(StageManageService)
    /// </summary>
    public interface IStageManageService
    {
        int DelSages(int id);

        int InSages(string name);

        List<Stage> SelectStages();
    }
}
