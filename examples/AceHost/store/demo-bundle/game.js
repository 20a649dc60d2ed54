// A tiny playable game: each spin adds a random score.
var score = 0;
document.getElementById("spin").addEventListener("click", function () {
    score += Math.floor(Math.random() * 10);
    document.getElementById("score").textContent = score;
});
