/*
 * Holds one level's score and converts it to and from a small XML document for storage. It also
 * formats the score for display and adds points per event type through one method, which clamps at
 * zero and pushes the new total to GameplayManager.
 */
using UnityEngine;
using System.Xml;

public class LevelStats  {

    private const int BRIDGE_SCORE = 1;
    private const int BLOCK_SCORE = 2;
    private const int BONUS_SCORE = 10;
    private const int ENEMY_SCORE = 5;
    private const int OBSTACLE_SCORE = 2;

    public const int LIVES_SCORE = 100;
    public const int SHIELDS_SCORE = 2;

    public int score;

    public LevelStats(string xmlData) {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlData);

        XmlNode scoreNode = xmlDoc.SelectSingleNode("/stats/score");
        // Expects a score element under a stats root, which is the shape getXmlString writes.
        score = XmlConvert.ToInt32(scoreNode.InnerText);
    }

    public LevelStats() {
        score = 0;
    }

    public string getXmlString() {
        string xml = string.Empty;
        xml += "<stats>";
        xml += "<score>" + score + "</score>";
        xml += "</stats>";

        return xml;
    }

    public string getScoreString() {
        string scoreText = string.Empty + score;
        // Pads with leading zeros to four digits, so 42 becomes "0042"; scores of four or more
        // digits are left unchanged.
        while (scoreText.Length < 4) {
            scoreText = "0" + scoreText;
        }
        return scoreText;
    }

    public string getGUIString() {
        string text = string.Empty;
        text += "HiScore: " + getScoreString() + "\n";

        return text;
    }

    protected void addScore(int value) {
        score += value;
        // Negative additions can lower the score, but never below zero.
        if (score < 0) {
            score = 0;
        }
        GameplayManager.instance.updateScoreText(score);
    }

    public void addScoreBonus() {
        this.addScore(BONUS_SCORE);
    }

    public void addScoreBlock(int difficulty) {
        this.addScore(BLOCK_SCORE * difficulty);
    }
    
    public void addScoreBridge() {
        this.addScore(BRIDGE_SCORE);
    }

    public void addScoreObstacle(float hitpoints, int damage) {
        // The cast truncates fractions: 1.5 hitpoints and 1 damage give (int)(2 * 2.5) = 5.
        this.addScore((int)(OBSTACLE_SCORE * (hitpoints + damage)));
    }

    public void addScoreLifes(int lifes) {
        this.addScore(LIVES_SCORE * lifes);
    }

    public void addScoreShields(int shields) {
        this.addScore(SHIELDS_SCORE * shields);
    }
    
}
