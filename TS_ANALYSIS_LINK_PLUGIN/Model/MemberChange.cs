/*
 * Holds one member's change: its id, the resulting and original members, and the original and new
 * section and material. The original section and material are read from the original member's
 * StartSection and Material at construction, so later reassignment of those properties does not
 * alter them.
 */
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public class MemberChange
    {
        private int memberId;
        private Member resultMember;
        private Member originalMember;
        private Section originalProfile;
        private Section newProfile;
        private Material originalMaterial;
        private Material newMaterial;

        /// <summary>
        /// originalMember must not be null, because its properties are read here; the id is taken
        /// as given and is not checked against either member.
        /// </summary>
        public MemberChange(int memberId, Member member, Member originalMember, Section newProfile, Material newMaterial)
        {
            this.memberId = memberId;
            this.resultMember = member;
            this.originalMember = originalMember;
            this.originalProfile = originalMember.StartSection;
            this.originalMaterial = originalMember.Material;
            this.newProfile = newProfile;
            this.newMaterial = newMaterial;
        }

        public int MemberId
        {
            get { return memberId; }
        }

        public Member ResultMember
        {
            get { return resultMember; }
        }

        public Member OriginalMember
        {
            get { return originalMember; }
        }

        public Section OriginalProfile
        {
            get { return originalProfile; }
        }

        public Section NewProfile
        {
            get { return newProfile; }
        }
        
        
        public Material NewMaterial
        {
            get { return newMaterial; }
        }
    }
}
