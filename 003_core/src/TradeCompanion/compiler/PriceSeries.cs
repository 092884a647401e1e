namespace App.Modes {
    class TokenPosition {
        private TokenText owner;
        private int index;

        internal TokenPosition(TokenText owner, int index) {
            this.owner = owner;
            this.index = index;
        }
    }
}
