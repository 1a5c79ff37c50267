/*
 * Describes a scenario of dashboard items. ApolonScenario holds the item list, the current item
 * with its dashboard, the next id and the repetition counters. Each ApolonScenarioItem is one step
 * with a name, a duration and an order.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ApolonScenarioItem
    {
        public int Id { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Name { get; set; }
        public int TimeDuration { get; set; }
        public int Order { get; set; }
    }

    public class ApolonScenario
    {
        public int Qid { get; set; }
        public string AcKey { get; set; }
        public string ScenarioName { get; set; }
        public bool IsRepetitionFinished { get; set; }
        public int Repetition { get; set; }
        /// <summary>
        /// An upper bound for Repetition. IsRepetitionFinished is a separate flag that nothing here
        /// keeps in step with the two counts.
        /// </summary>
        public int MaxRepetition { get; set; }
        public ApolonScenarioItem CurrentDash { get; set; }
        public ZDashboard Dashboard { get; set; }
        public int NextDashId { get; set; }
        public IEnumerable<ApolonScenarioItem> Items { get; set; }
    }

}
