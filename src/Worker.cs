using UnityEngine;
using System;
using UnityEngine.UI;
/*
Interests - Food, Games, Movies
Values - Responsibility, Opportunity, Innovation, 
Health - Social Health, Physical Health, Mental Health
Monetary skills / abilities - communication, physical, technology
*/
public class Worker : MonoBehaviour {

    public string workerName; //name of the worker
    public Interests workerInterests; //instance of an object
    public Ideals workerIdeals;
    public Health workerHealth;
    public Skills workerSkills;

    // Bounds for clamped worker stats.
    private static int MIN_SCORE_VAL = 0;
    private static int MAX_SCORE_VAL = 10;

    // Hover Objects
    public GameObject playerCharacter;
    public GameObject interactionOptions;
    public bool currentlyInteracting;

    /// <summary>
    /// Holds -9999 until setExposureLevel is called.
    /// </summary>
    private int exposureLevel = -9999;

    //nested classes
    public class Interests : Worker {// making an Interest object be a Worker
        
        //variables
        private int exposureLevel;
        private int games;
        private int movies;
        private int food;

        public Interests(){
            setGames(randomValue()); //checks the value is inbetween the min and max allowable worker stats
            setMovies(randomValue());
            setFood(randomValue());
            setExposureLevel(0);
        }

        //gets and sets
        public int getExposureLevel() {
            return exposureLevel;
        }

        // averages all interests variables for quick access
        public float averageInterests () {
            // Dividing by 3f keeps the fraction. Scores of 4, 6 and 8 average 6, giving 0.6 after
            // the division by 10.
            float averageResult = ((getGames() + getMovies() + getFood()) / 3f);
            // Interest scores are clamped to 0 to 10, so this result stays between 0 and 1.
            return averageResult/MAX_SCORE_VAL;
        }

        // increases the worker interest exposure level to the given child by 1 up to a maximum of 2. not effecting interest values
        public void increaseExposure() {
            // Starting from 0, repeated calls give 1 and then 2, and further calls leave it at 2.
            if (exposureLevel <2) {
                exposureLevel++;
            }
        }

        public int getGames (){
            return games;
        }
        /// <summary>
        /// Out-of-range values are pinned to the nearest bound, so 15 stores 10 and -3 stores 0.
        /// </summary>
        public void setGames(int val){
            if (val > MAX_SCORE_VAL){
                games = MAX_SCORE_VAL;
            } else if (val < MIN_SCORE_VAL){
                games = MIN_SCORE_VAL;
            } else {
                games = val;
            }
        }

        public int getMovies (){
            return movies;
        }
        public void setMovies(int val){
            if (val > MAX_SCORE_VAL){
                movies = MAX_SCORE_VAL;
            } else if (val < MIN_SCORE_VAL){
                movies = MIN_SCORE_VAL;
            } else {
                movies = val;
            }
        }

        public int getFood (){
            return food;
        }        
        public void setFood(int val){
            if (val > MAX_SCORE_VAL){
                food = MAX_SCORE_VAL;
            } else if (val < MIN_SCORE_VAL){
                food = MIN_SCORE_VAL;
            } else {
                food = val;
            }
        }

    } // end of Interest class

    public class Ideals : Worker {
        private int exposureLevel;
        private int responsibility;
        private int opportunity;
        private int innovation;

        public Ideals() {
            setResponsibility(randomValue());
            setOpportunity(randomValue());
            setInnovation(randomValue());
            setExposureLevel(0);
        }

        //gets and sets
        public int getExposureLevel() {
            return exposureLevel;
        }
        
        // averages all Ideal variables for quick access
		public float averageIdeals () {
            // Ideal setters store values without clamping, so this result is between 0 and 1 only
            // while values come from randomValue.
            float averageResult = ( getResponsibility() + getOpportunity() + getInnovation() ) / 3f;
            return averageResult/MAX_SCORE_VAL;
        }

        /// <summary>
        /// Compares the ideal name exactly and case-sensitively against the literals below. Any
        /// other string, or a score under 5, returns false.
        /// </summary>
        public bool believesIdeal (string ideal) {
            if (ideal == "Responsibility" && getResponsibility() >= 5){
                return true;
            }
            if (ideal == "Opportunity" && getOpportunity() >= 5){
                return true;
            }
            if (ideal == "Innovation" && getInnovation() >= 5){
                return true;
            }
            return false;
        }

        // increases the worker idea exposure level to the given child by 1 up to a maximum of 2. not effecting idea values
        public void increaseExposure() {
            // Starting from 0, repeated calls give 1 and then 2, and further calls leave it at 2.
            if (exposureLevel <2) {
                exposureLevel++;    
            }
        }

        public int getResponsibility() {
            return responsibility;
        }
        /// <summary>
        /// Stored as given with no clamping, unlike the Interests and Health setters.
        /// </summary>
        public void setResponsibility(int val){
            responsibility = val;
        }
        public int getOpportunity() {
            return opportunity;
        }
        public void setOpportunity(int val){
            opportunity = val;
        }
        public int getInnovation() {
            return innovation;
        }
        public void setInnovation(int val){
            innovation = val;
        }
    } // end of Ideal class

    public class Health : Worker {

        //variables
        private int exposureLevel;
        private int socialHealth;
        private int physicalHealth;
        private int mentalHealth;

        public Health() {
            //makes sure that they have values for being healthy
            int rolledValue;
            // Rerolls any 0 so every health score starts between 1 and 10. A 0 comes up 1 time in
            // 36, so the loop rarely repeats.
            do{
                rolledValue = randomValue();
            }while(rolledValue == 0);
            setSocialHealth(rolledValue); //checks the value is inbetween the min and max allowable worker stats
            
            do{
                rolledValue = randomValue();
            }while(rolledValue == 0);
            setPhysicalHealth(rolledValue);

            do{
                rolledValue = randomValue();
            }while(rolledValue == 0);
            setMentalHealth(rolledValue); //checks the value is inbetween the min and max allowable worker stats

            setExposureLevel(0);
        }

        //gets and sets
        public int getExposureLevel() {
            return exposureLevel;
        }

        // averages all health variables for quick access
        public float averageHealth () {
            // Health scores are clamped, so this result stays between 0 and 1.
            float averageResult = ( getSocialHealth() + getPhysicalHealth() + getMentalHealth() ) / 3f;
            return averageResult/MAX_SCORE_VAL;
        }

        // checks if the worker is healthy (scores 5 and above in all health values)
        public bool isHealthy() {
            // All three scores must be 5 or more. A single score of 4 makes the worker unhealthy.
            if ( getSocialHealth() >= 5 && getPhysicalHealth() >= 5 && getMentalHealth() >= 5) {
                return true;
            }
            return false;
        }

        // increases the worker health exposure level to the given child by 1 up to a maximum of 2. not effecting health values
        public void increaseExposure() {
            // Starting from 0, repeated calls give 1 and then 2, and further calls leave it at 2.
            if (exposureLevel <2) {
                exposureLevel++;    
            }    
        }

        public int getSocialHealth (){
            return socialHealth;
        }
        public void setSocialHealth(int val){
            if (val > MAX_SCORE_VAL){
                socialHealth = MAX_SCORE_VAL;
            } else if (val < MIN_SCORE_VAL){
                socialHealth = MIN_SCORE_VAL;
            } else {
                socialHealth = val;
            }
        }

        public int getPhysicalHealth (){
            return physicalHealth;
        }
        public void setPhysicalHealth(int val){
            if (val > MAX_SCORE_VAL){
                physicalHealth = MAX_SCORE_VAL;
            } else if (val < MIN_SCORE_VAL){
                physicalHealth = MIN_SCORE_VAL;
            } else {
                physicalHealth = val;
            }
        }

        public int getMentalHealth (){
            return mentalHealth;
        }
        public void setMentalHealth(int val){
            if (val > MAX_SCORE_VAL){
                mentalHealth = MAX_SCORE_VAL;
            } else if (val < MIN_SCORE_VAL){
                mentalHealth = MIN_SCORE_VAL;
            } else {
                mentalHealth = val;
            }
        }
    } // end of Health class

    public class Skills : Worker {

        //variables
        private int exposureLevel;
        private int communicationSkill;
        private int physicalSkill;
        private int techSkill;

        public Skills() {
            setCommunicationSkill(randomValue());
            setPhysicalSkill(randomValue());
            setTechSkill(randomValue());
            setExposureLevel(0);
        }

        //gets and sets
        public int getExposureLevel() {
            return exposureLevel;
        }
        // averages all skill variables for quick access
        public float averageSkill () {
            // Skill setters store values without clamping, so this result is between 0 and 1 only
            // while values come from randomValue.
            float averageResult = ( getCommunicationSkill() + getPhysicalSkill() + getTechSkill() ) / 3f;
            return averageResult/MAX_SCORE_VAL;
        }
        // increases the worker skill exposure level to the given child by 1 up to a maximum of 2. not effecting skill values
        public void increaseExposure() {
            // Starting from 0, repeated calls give 1 and then 2, and further calls leave it at 2.
            if (exposureLevel <2) {
                exposureLevel++;
            }
        }

        public int getCommunicationSkill (){
            return communicationSkill;
        }
        /// <summary>
        /// Stored as given with no clamping. The print call logs a line to the console on every
        /// call.
        /// </summary>
        public void setCommunicationSkill(int val){
            print("Setting com skill");
            communicationSkill = val;
        }

        public int getPhysicalSkill (){
            return physicalSkill;
        }
        public void setPhysicalSkill(int val){
            physicalSkill = val;
        }

        public int getTechSkill (){
            return techSkill;
        }
        public void setTechSkill(int val){
            techSkill = val;
        }
    } // end of Skill class

    /// <summary>
    /// Each stat group rolls its own scores in its constructor, so a worker gets fresh values every
    /// time Start runs.
    /// </summary>
    public void Start() {
        //creating worker parameters
        workerInterests = new Interests();
        workerIdeals = new Ideals();
        workerHealth = new Health();
        workerSkills = new Skills();
    }

    //generates a random value using a biased normal distribution
    public int randomValue() {
        // Each Range(1, 7) call returns 1 to 6, since the int overload excludes the upper bound,
        // so the sum minus 2 is 0 to 10, matching the score bounds. Values near 5 are most likely
        // (6 of 36 rolls) and 0 or 10 the least (1 of 36 each).
        return (UnityEngine.Random.Range (1, 7) + UnityEngine.Random.Range (1, 7))-2;
    }

    //checks if the child has been exposed
    public int getExposureLevel() {
        return exposureLevel;
    }

    public void setExposureLevel(int val){
        exposureLevel = val;
    }

    //OPTION STUFF
    //allows the player to interact with the worker to see their values
    public void OnMouseUpAsButton(){
        // Each click flips the panel, so the flag must match the panel's active state or a click
        // will show it twice or hide it twice.
        if (currentlyInteracting == false){
            interact();
        } else {
            stopInteracting();
        }
        
    }
    //shows the interaction interface
    private void interact() {
        currentlyInteracting = true;
        // interactionOptions must be assigned before a click, or this line throws.
        interactionOptions.SetActive(true);
    }
    //hides the interaction interface
    private void stopInteracting() {
        currentlyInteracting = false;
        interactionOptions.SetActive(false);
    }

    
} // end of Worker class
