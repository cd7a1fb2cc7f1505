/*
 * Immutable record pairing a member's ID and its result and original Member objects with their new
 * and original FrameRls releases.
 */
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public class MemberReleasesChange
    {
        /// <summary>
        /// Stores the arguments unchanged; the private setters mean only this constructor assigns
        /// the properties.
        /// </summary>
        public MemberReleasesChange(int memberId, Member member, Member originalMember, FrameRls newMemberRelease, FrameRls originalMemberRelease)
        {
            MemberId = memberId;
            ResultMember = member;
            OriginalMember = originalMember;
            NewMemberReleases = newMemberRelease;
            OriginalMemberReleases = originalMemberRelease;
        }

        public int MemberId { get; private set; }
        public Member ResultMember { get; private set; }
        public Member OriginalMember { get; private set; }
        public FrameRls NewMemberReleases { get; private set; }
        public FrameRls OriginalMemberReleases { get; private set; }
    }
}
