/*
 * Extension methods that move an ApolonScenario forward through its Items. One updates the
 * repetition count or marks repetitions finished, and the other picks the current item and the id
 * of the item after it.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice
{
    public static class ApolonScenarioHelper
    {
        public static void SetRepetition(this ApolonScenario apolon, int dashId, int repetition)
        {
            if (repetition == 0)
            {
                repetition = 1;
            }

            var lastItem = apolon.Items.LastOrDefault();
            // Reaching the last item counts as one more pass. For example, 2 becomes 3, and with
            // MaxRepetition 2 the scenario is marked finished.
            if (lastItem?.Id == dashId)
            {
                repetition++;
            }

            if (repetition >= 1 && repetition <= apolon.MaxRepetition)
            {
                apolon.Repetition = repetition;
            }
            else
            {
                apolon.IsRepetitionFinished = true;
            }
        }

        public static void SetDashboard(this ApolonScenario apolon, int dashId)
        {
            var d = apolon.Items.FirstOrDefault(q => q.Id == dashId) ?? apolon.Items.FirstOrDefault() ?? new ApolonScenarioItem();
            apolon.CurrentDash = d;

            // If the current item is last, or is not in Items, DefaultIfEmpty wraps around to the
            // first item.
            var next = apolon.Items.SkipWhile(q => q != apolon.CurrentDash).Skip(1).DefaultIfEmpty(apolon.Items.FirstOrDefault()).FirstOrDefault();
            apolon.NextDashId = next?.Id ?? 0;
        }
    }
}
