/*
 * Links a match to its competitors, configuration, event, session, referee assignment and results.
 * Each holder is created up front, so its data is reachable without null checks on a new instance.
 */
using SelreLin.Model.AppModel.WT.Match.Relationships;

namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchRelationships
    {
        public RelationshipsHomeCompetitor homeCompetitor = new RelationshipsHomeCompetitor();
        public RelationshipsAwayCompetitor awayCompetitor = new RelationshipsAwayCompetitor();
        public RelationshipsMatchConfiguration matchConfiguration = new RelationshipsMatchConfiguration();
        /// <summary>
        /// The @ prefix lets the keyword event serve as the field name.
        /// </summary>
        public RelationshipsEvent @event = new RelationshipsEvent();
        public RelationshipsSession session = new RelationshipsSession();
        public RelationshipsRefereeAssignment refereeAssignment = new RelationshipsRefereeAssignment();
        /// <summary>
        /// Results holds a list, whereas every other link here holds a single data object.
        /// </summary>
        public RelationshipsResults results = new RelationshipsResults();
    }
}
